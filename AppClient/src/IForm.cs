using System.Drawing;
namespace AppClient
{
    /// <summary>
    /// 通道页面：FrmMain 切换通道、初始化和刷新时调用
    /// </summary>
    public interface IForm
    {
        string Chn { get; set; }
        void InitilFrom();
        void RefreshForm();
    }

    /// <summary>
    /// 可切换语言的窗体
    /// </summary>
    public interface ILangForm
    {
        void SetLanguage();
    }

    /// <summary>
    /// 可设置主题颜色的窗体
    /// </summary>
    public interface IColorForm
    {
        void SetColor(Color c);
    }
}
