// Stand-in for the Itenso RTF library, which no package registry serves: builds a document of
// plain text and pictures from the group that RtfPipe parsed.
using Itenso.Rtf.Converter.Image;
using Itenso.Rtf.Interpreter;
using Itenso.Rtf.Parser;
using RtfPipe;
using RtfPipe.Tokens;
using System;
using System.Collections.Generic;
using System.Text;

namespace Itenso.Rtf.Support
{
    public static class RtfInterpreterTool
    {
        /// <summary>
        /// Text tokens and paragraph breaks make the plain text; the font, colour, style-sheet and
        /// info tables and ignorable destinations add none. Each picture is kept, and written to a
        /// file by the image converter when one is given. The listener may be null.
        /// </summary>
        public static IRtfDocument BuildDoc(IRtfGroup p_rtfGroup, RtfInterpreterListenerFileLogger p_listener, RtfImageConverter p_imageConverter)
        {
            RtfDocument l_document = new RtfDocument();
            StringBuilder l_text = new StringBuilder();
            Walk(((RtfGroup)p_rtfGroup).Group, l_text, l_document.Pictures, p_imageConverter);
            l_document.Text = l_text.ToString();
            return l_document;
        }

        private static void Walk(Group p_group, StringBuilder p_text, IList<byte[]> p_pictures, RtfImageConverter p_imageConverter)
        {
            foreach (IToken l_token in p_group.Contents)
            {
                if (l_token is TextToken l_textToken)
                {
                    p_text.Append(l_textToken.Value);
                }
                else if (l_token is ParagraphBreak)
                {
                    p_text.Append(Environment.NewLine);
                }
                else if (l_token is Group l_child)
                {
                    if (l_child.Destination is PictureTag)
                    {
                        Picture l_picture = new Picture(l_child);
                        p_pictures.Add(l_picture.Bytes);
                        if (p_imageConverter != null)
                        {
                            p_imageConverter.Convert(l_picture.Bytes, l_picture.MimeType());
                        }
                    }
                    else if (!(l_child.Destination is FontTableTag || l_child.Destination is ColorTable || l_child.Destination is StyleSheetTag || l_child.Destination is Info || l_child.Contents.Exists(t => t is IgnoreUnrecognized)))
                    {
                        Walk(l_child, p_text, p_pictures, p_imageConverter);
                    }
                }
            }
        }
    }

    /// <summary>Names a converted picture "Image" with its index and extension, e.g. Image0.png.</summary>
    public class RtfVisualImageAdapter : IRtfVisualImageAdapter
    {
        public string ResolveFileName(int p_index, string p_extension)
        {
            return "Image" + p_index + p_extension;
        }
    }

    internal class RtfDocument : IRtfDocument
    {
        public string Text { get; set; }
        public IList<byte[]> Pictures { get; } = new List<byte[]>();
    }
}
