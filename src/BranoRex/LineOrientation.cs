/*
 * Names the two directions a line can run, horizontal (0) or vertical (1).
 */
using System.Windows.Forms;

namespace BranoRex
{
    public enum LineOrientation
    {
        LO_HORIZONTAL = 0,  // horizontal
        LO_VERTICALITY  // vertical
    }
}
