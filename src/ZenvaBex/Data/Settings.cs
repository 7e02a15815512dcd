/*
 * Keeps the application's settings, currently one dialog result, in one shared instance that is
 * persisted as XML in the user's application data folder. GetInstance creates the instance on its
 * first call and fills it from the saved file. Later changes are written back only when
 * SaveAppSettings is called.
 */
using System;
using System.Windows.Forms;
using System.IO;


namespace ZenvaBex.Data
{
    public class Settings
    {
        DialogResult updateCheck;
        public DialogResult UpdateCheck
        {
            get { return this.updateCheck; }
            set { this.updateCheck = value; }
        }

        protected static Settings self;
        //singleton
        public static Settings GetInstance()
        {
            if (self == null)
            {
                self = new Settings();
                // Loading runs only when the instance is created, so later edits to the file are
                // not seen by it.
                self.LoadAppSettings();
            }
            return self;
        }

        //загрузка настроек из файла
        public bool LoadAppSettings()
        {
            System.Xml.Serialization.XmlSerializer xs = null;
            FileStream f = null;
            // Stays false if the file is missing or reading fails; exceptions are swallowed and
            // updateCheck keeps its current value.
            bool res = false;
            try
            {
                xs = new System.Xml.Serialization.XmlSerializer(typeof(Settings));

                string fileName = Path.Combine(Application.UserAppDataPath, "ZenvaBex.config");
                FileInfo fi = new FileInfo(fileName);
                if (fi.Exists)
                {
                    f = fi.OpenRead();
                    // Deserialization builds a separate object; only its value is copied, so the
                    // shared instance stays the same.
                    Settings tmp = (Settings)xs.Deserialize(f);

                    this.updateCheck = tmp.updateCheck;
                    res = true;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (f != null)
                    f.Close();
           }
           return res;
        }

        //сохранение настроек в файл
        public void SaveAppSettings()
        {
            System.Xml.Serialization.XmlSerializer xs = null;
            StreamWriter f = null;
            try
            {
                xs = new System.Xml.Serialization.XmlSerializer(typeof(Settings));

                string fileName = Path.Combine(Application.UserAppDataPath, "ZenvaBex.config");
                // Passing false overwrites any existing file.
                f = new StreamWriter(fileName, false);

                xs.Serialize(f, this);
            }
            catch (Exception ex)
            {
                // Failures are shown to the user instead of thrown.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if(f!=null)
                    f.Close();
            }
        }
    }
}
