using System.Windows.Forms;

namespace 酒店叫醒系统
{
    /// <summary>
    /// 公共方法
    /// </summary>
    class MyClass
    {
        /// <summary>
        /// 弹出消息框
        /// </summary>
        /// <param name="msg">消息内容</param>
        public static void Msgboxs(string msg)
        {
            MessageBox.Show(msg);
        }
    }
}
