namespace SpeechLib
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Only Speak is declared; TypeIdentifier lets this match the SAPI voice type by GUID.
    /// </summary>
    [ComImport, TypeIdentifier, Guid("269316D8-57BD-11D2-9EEE-00C04F797396")]
    public interface ISpeechVoice
    {
        /// <summary>
        /// Keeps the 21 vtable slots of SAPI's property accessors that come before Speak, so a
        /// call to Speak reaches Speak's own slot.
        /// </summary>
        void _VtblGap1_21();

        /// <summary>
        /// Flags defaults to SVSFDefault when omitted.
        /// </summary>
        [DispId(0xc)]
        int Speak([In, MarshalAs(UnmanagedType.BStr)] string Text, [In] SpeechVoiceSpeakFlags Flags = SpeechVoiceSpeakFlags.SVSFDefault);
    }
}
