// Stand-in for the Itenso RTF library, which no package registry serves: only the members that
// TORTEZA.MessagingHelper calls.
using System.Collections.Generic;

namespace Itenso.Rtf
{
    /// <summary>A parsed RTF group, as RtfParserTool.Parse returns it.</summary>
    public interface IRtfGroup
    {
    }

    /// <summary>A document built from a parsed group: its plain text and its pictures.</summary>
    public interface IRtfDocument
    {
        string Text { get; }
        IList<byte[]> Pictures { get; }
    }

    /// <summary>Names the file that a converted picture goes to.</summary>
    public interface IRtfVisualImageAdapter
    {
        string ResolveFileName(int p_index, string p_extension);
    }
}
