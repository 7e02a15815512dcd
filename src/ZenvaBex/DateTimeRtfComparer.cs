/*
 * Orders DateTimeRtf values by their date field, earliest first, for sorting in generic
 * collections.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZenvaBex
{
    //comparer for date
    class DateTimeRtfComparer: IComparer<DateTimeRtf>
    {
         public int Compare(DateTimeRtf first, DateTimeRtf second)
         {
             // An earlier first date gives -1, so it sorts before second.
             if (first.date < second.date) return -1;
             if (first.date > second.date) return 1;
             return 0;
          }
     }

    public delegate void DateChangedEventHandler(object sender, DateRangeEventArgs e); 
}
