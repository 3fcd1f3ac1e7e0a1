// Stand-in for the Itenso RTF library, which no package registry serves. Drawing a picture on
// BackgroundColor or at ScaleExtension is rendering, which this stand-in does not rebuild: it keeps
// both settings and writes each picture's own bytes to its file.
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace Itenso.Rtf.Converter.Image
{
    public class RtfImageConvertSettings
    {
        public RtfImageConvertSettings(IRtfVisualImageAdapter p_imageAdapter)
        {
            ImageAdapter = p_imageAdapter;
        }

        internal IRtfVisualImageAdapter ImageAdapter { get; }
        public string ImagesPath { get; set; } = string.Empty;
        public Color BackgroundColor { get; set; }
        public float ScaleExtension { get; set; }
    }

    public interface IRtfConvertedImageInfo
    {
        string FileName { get; }
    }

    public class RtfImageConverter
    {
        private readonly RtfImageConvertSettings m_settings;

        public RtfImageConverter(RtfImageConvertSettings p_settings)
        {
            m_settings = p_settings;
        }

        public IList<IRtfConvertedImageInfo> ConvertedImages { get; } = new List<IRtfConvertedImageInfo>();

        /// <summary>
        /// Writes a picture to ImagesPath under the name the image adapter gives it, e.g. Image0.png
        /// for "image/png", and records the file.
        /// </summary>
        internal void Convert(byte[] p_bytes, string p_mimeType)
        {
            string l_extension = "." + p_mimeType.Substring(p_mimeType.IndexOf('/') + 1).Replace("x-", "");
            string l_fileName = Path.Combine(m_settings.ImagesPath, m_settings.ImageAdapter.ResolveFileName(ConvertedImages.Count, l_extension));
            File.WriteAllBytes(l_fileName, p_bytes);
            ConvertedImages.Add(new RtfConvertedImageInfo(l_fileName));
        }
    }

    internal class RtfConvertedImageInfo : IRtfConvertedImageInfo
    {
        internal RtfConvertedImageInfo(string p_fileName)
        {
            FileName = p_fileName;
        }

        public string FileName { get; }
    }
}
