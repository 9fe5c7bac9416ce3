// Stand-in for SAPI's SpVoice, a Windows COM class that Linux does not have.
// It speaks through Debian's espeak-ng instead.
namespace SpeechLib
{
    using System.Diagnostics;

    public class SpVoice : ISpeechVoice
    {
        private int streamNumber;

        /// <summary>
        /// The interface's slot gap, which the runtime leaves out of its methods; nothing calls it.
        /// </summary>
        public void _VtblGap1_21()
        {
        }

        /// <summary>
        /// Starts espeak-ng with Text as one argument, waits for it unless Flags holds
        /// SVSFlagsAsync, and returns the stream's number (1 for the first Speak, then 2, ...).
        /// </summary>
        public int Speak(string Text, SpeechVoiceSpeakFlags Flags = SpeechVoiceSpeakFlags.SVSFDefault)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo("espeak-ng");
            startInfo.ArgumentList.Add(Text);
            startInfo.UseShellExecute = false;
            using (Process process = Process.Start(startInfo))
            {
                if ((Flags & SpeechVoiceSpeakFlags.SVSFlagsAsync) == 0)
                {
                    process.WaitForExit();
                }
            }
            streamNumber++;
            return streamNumber;
        }
    }
}
