using System.Windows.Forms;

namespace BranoRex
{
    public enum LineOrientation
    {
        LO_HORIZONTAL = 0,  //수평
        LO_VERTICALITY  // 수직
    }
}
