namespace SpeechLib
{
    /// <summary>
    /// The SAPI speak flags that ISpeechVoice.Speak takes, with SAPI's values.
    /// </summary>
    public enum SpeechVoiceSpeakFlags
    {
        SVSFDefault = 0,
        SVSFlagsAsync = 1
    }
}
