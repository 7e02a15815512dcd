using System;
using System.Windows.Forms;

namespace ZenvaBex
{
    /// <summary>
    /// The diary's calendar: passes on the date changes of its MonthCalendar and bolds the dates
    /// that have text.
    /// </summary>
    public partial class ElviviaMonthCalendar : UserControl
    {
        public event DateChangedEventHandler DateChanged;

        public ElviviaMonthCalendar()
        {
            InitializeComponent();
        }

        public void BoldDate(DateTime date)
        {
            monthCalendar1.AddBoldedDate(date);
            monthCalendar1.UpdateBoldedDates();
        }

        private void monthCalendar1_DateChanged(object sender, DateRangeEventArgs e)
        {
            if (DateChanged != null)
                DateChanged(this, e);
        }
    }
}
