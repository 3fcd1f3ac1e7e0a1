// Stand-in for the Itenso RTF library, which no package registry serves. TORTEZA.MessagingHelper
// only declares this listener and passes null, so it has no members.
namespace Itenso.Rtf.Interpreter
{
    public class RtfInterpreterListenerFileLogger
    {
    }
}
