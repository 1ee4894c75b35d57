/*
 * Declares two event delegate types that pass only the sender object.
 */
using Microsoft.WindowsCE.Forms;

namespace dalriRia
{
    public delegate void ICCardDetectEventHandler(object sender);

    public delegate void MSRReadEventHandler(object sender);

}
