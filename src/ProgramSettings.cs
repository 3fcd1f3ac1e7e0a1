using log4net;
using System;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml.Linq;

namespace TORTEZA.MailExaminerCommon
{
    /// <summary>
    /// The saved program settings, read from ProgramSettings.xml beside this assembly each time an
    /// instance is made. A key that the file lacks, or a missing file, keeps the default.
    /// </summary>
    public class ProgramSettings
    {
        private const string CLASS_NAME = "ProgramSettings";
        private const string SETTINGS_FILE_NAME = "ProgramSettings.xml";
        private static readonly ILog m_objLogFile = LogManager.GetLogger(typeof(ProgramSettings));

        public bool SaveImage { get; } = false;
        public string DestinationDirectory { get; } = string.Empty;
        public Color ImageBackgroundColor { get; } = Color.White;
        public bool ExtendedImageScale { get; } = false;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProgramSettings()
        {
            try
            {
                string l_settingsPath = Path.Combine(Path.GetDirectoryName(typeof(ProgramSettings).Assembly.Location), SETTINGS_FILE_NAME);
                if (File.Exists(l_settingsPath))
                {
                    XElement l_settings = XDocument.Load(l_settingsPath).Root;
                    XElement l_value = l_settings.Element("SaveImage");
                    if (l_value != null)
                    {
                        SaveImage = bool.Parse(l_value.Value);
                    }
                    l_value = l_settings.Element("DestinationDirectory");
                    if (l_value != null)
                    {
                        DestinationDirectory = l_value.Value;
                    }
                    l_value = l_settings.Element("ImageBackgroundColor");
                    if (l_value != null)
                    {
                        ImageBackgroundColor = Color.FromName(l_value.Value);
                    }
                    l_value = l_settings.Element("ExtendedImageScale");
                    if (l_value != null)
                    {
                        ExtendedImageScale = bool.Parse(l_value.Value);
                    }
                }
            }
            catch (Exception objException)
            {
                m_objLogFile.Error(CLASS_NAME + " ===> ProgramSettings ", objException);
            }
        }
    }
}
