using Itenso.Rtf;
using Itenso.Rtf.Parser;
using Itenso.Rtf.Support;
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

namespace TORTEZA.MessagingHelper
{
    public partial class MailManipulator
    {
        private const string CLASS_NAME = "MailManipulator";
        private static readonly ILog m_objLogFile = LogManager.GetLogger(typeof(MailManipulator));

        // Paths of the temporary attachment files that release_attachment_Data deletes.
        private List<string> m_tempPathAttachment = null;

        /// <summary>
        /// Parses RTF text and builds its document through InterpretRtf. On a failure, the error
        /// is logged and null is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IRtfDocument GetRtfDocument(string p_rtfText)
        {
            try
            {
                IRtfGroup l_rtfStructure = RtfParserTool.Parse(p_rtfText);
                return InterpretRtf(l_rtfStructure, new RtfVisualImageAdapter());
            }
            catch (Exception objException)
            {
                m_objLogFile.Error(CLASS_NAME + " ===> GetRtfDocument ", objException);
                return null;
            }
        }

        /// <summary>
        /// Writes an attachment's bytes to a file of that name in the system temp folder and
        /// records its path for release_attachment_Data. On a failure, the error is logged, nothing
        /// is recorded and null is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string get_attachment_Data(string p_fileName, byte[] p_data)
        {
            try
            {
                string l_tempPath = Path.Combine(Path.GetTempPath(), p_fileName);
                File.WriteAllBytes(l_tempPath, p_data);
                if (m_tempPathAttachment == null)
                {
                    m_tempPathAttachment = new List<string>();
                }
                m_tempPathAttachment.Add(l_tempPath);
                return l_tempPath;
            }
            catch (Exception objException)
            {
                m_objLogFile.Error(CLASS_NAME + " ===> get_attachment_Data ", objException);
                return null;
            }
        }
    }
}
