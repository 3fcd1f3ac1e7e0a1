// Stand-in for the Itenso RTF library, which no package registry serves: the parsing is handed on
// to the RtfPipe package.
using System.Text;

namespace Itenso.Rtf.Parser
{
    public static class RtfParserTool
    {
        static RtfParserTool()
        {
            // RtfPipe reads the ANSI code pages, which .NET provides only once registered.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

        /// <summary>Parses RTF text. Text that is not RTF throws NotSupportedException.</summary>
        public static IRtfGroup Parse(string p_rtfText)
        {
            return new RtfGroup(new RtfPipe.Parser(p_rtfText).Parse());
        }
    }

    internal class RtfGroup : IRtfGroup
    {
        internal RtfGroup(RtfPipe.Group p_group)
        {
            Group = p_group;
        }

        internal RtfPipe.Group Group { get; }
    }
}
