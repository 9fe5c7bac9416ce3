// Stand-in for the Windows Forms cursor, which a .NET program on Linux does not have.
// It hands the shape on to MonoGame's Mouse.SetCursor.
namespace System.Windows.Forms
{
    using Microsoft.Xna.Framework.Input;

    public class Cursor
    {
        public static MouseCursor Current
        {
            set { Mouse.SetCursor(value); }
        }
    }

    public static class Cursors
    {
        public static MouseCursor Hand
        {
            get { return MouseCursor.Hand; }
        }

        public static MouseCursor Default
        {
            get { return MouseCursor.Arrow; }
        }
    }
}
