using System;
using System.IO;
using Xunit;

namespace TORTEZA.MessagingHelper.Tests
{
    public class AttachmentTests
    {
        private static string UniqueName(string p_name)
        {
            return Guid.NewGuid().ToString("N") + "_" + p_name;
        }

        [Fact]
        public void Release_DeletesEveryWrittenAttachment()
        {
            MailManipulator l_manipulator = new MailManipulator();
            string l_first = l_manipulator.get_attachment_Data(UniqueName("a.txt"), new byte[] { 1, 2, 3 });
            string l_second = l_manipulator.get_attachment_Data(UniqueName("b.bin"), new byte[] { 4 });

            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(l_first));
            Assert.True(File.Exists(l_second));

            l_manipulator.release_attachment_Data();

            Assert.False(File.Exists(l_first));
            Assert.False(File.Exists(l_second));
        }

        [Fact]
        public void WriteAndRelease_WorkAgainAfterARelease()
        {
            MailManipulator l_manipulator = new MailManipulator();
            l_manipulator.get_attachment_Data(UniqueName("first.txt"), new byte[] { 1 });
            l_manipulator.release_attachment_Data();

            string l_again = l_manipulator.get_attachment_Data(UniqueName("again.txt"), new byte[] { 2 });
            Assert.True(File.Exists(l_again));
            l_manipulator.release_attachment_Data();

            Assert.False(File.Exists(l_again));
        }

        [Fact]
        public void EmptyFileName_ReturnsNullAndLogsAnError()
        {
            int l_errorsBefore = LogCapture.ErrorCount("MailManipulator ===> get_attachment_Data ");

            Assert.Null(new MailManipulator().get_attachment_Data("", new byte[] { 1 }));
            Assert.True(LogCapture.ErrorCount("MailManipulator ===> get_attachment_Data ") > l_errorsBefore);
        }
    }
}
