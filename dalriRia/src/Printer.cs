using Microsoft.WindowsCE.Forms;

namespace dalriRia
{
    /// <summary>
    /// Handler raised when the printer runs out of paper.
    /// </summary>
    public delegate void NoPaperEventHandler(object sender);

    /// <summary>
    /// The values are single bits, so modes can be combined with a bitwise OR.
    /// </summary>
    public enum PrintMode
    { 
        PRT_DEFAULTFONT = 0x0000,   //默认字体
        PRT_DOUBLEWIDTH = 0x0001,   //倍宽
        PRT_DOUBLEHEIGHT = 0x0002,  //倍高
        PRT_DOUBLESIZE = 0x0004,    //字加倍，即4倍大
        PRT_UNDERLINEON = 0x0008,   //下划线模式起
        PRT_UNDERLINEOFF = 0x0010,  //下划线模式止
        PRINT_MODE_LP = 0x0020      // line printer mode
    }

    public enum PrintFonts
    {
        PRT_FONT12 = 0x0001,    //12点阵字体
        PRT_FONT8 = 0x0002,     //8点阵字体
        PRINT_FONT_C16E32 = 0x0003  // 16x32 font
    }

}
