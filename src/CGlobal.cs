/*
 * Holds process-wide static settings with their start-up defaults; the parameter and result-format
 * dialogs load them into their controls on opening and write them back only when OK is pressed.
 */
namespace ImageMatch
{
    /// <summary>
    /// 全局设置：匹配算法、算法参数及匹配结果的显示选项，由各设置对话框修改，匹配线程读取。
    /// </summary>
    public static class CGlobal
    {
        public static int aIndex = 0;             //匹配算法序号（0～4）

        public static bool showChk1 = true;       //显示匹配算法
        public static bool showChk2 = true;       //显示模板图文件
        public static bool showChk3 = true;       //显示匹配图文件
        public static bool showChk4 = true;       //显示各匹配点信息
        public static bool showChk5 = true;       //显示耗时
        public static bool showChk6 = true;       //显示匹配位置

        /// <summary>
        /// Set through FrmParameter, whose control limits it to 1–6.
        /// </summary>
        public static int waveDepth = 1;          //小波尺度
        public static int roughPtNum = 3;         //粗匹配点数
        public static double eeTop = 120;         //粗匹配阈值
        public static double eeButtom = 256;      //精匹配阈值
        public static int particleNum = 4;        //PSO粒子数
        public static double ee2 = 256;           //PSO阈值
    }
}
