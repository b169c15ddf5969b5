using System.IO.Ports;

namespace DevOperate
{
    /// <summary>
    /// 串口（DataSend 使用）
    /// </summary>
    public class PortHelper
    {
        public static SerialPort ComPort = new SerialPort();
    }
}
