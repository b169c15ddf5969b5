/*
 * On disposal, fetches the base class's private internal stream by reflection and disposes it,
 * ignoring any exception, before the normal SerialPort disposal runs.
 */
using System.IO;
using System.IO.Ports;
using System.Reflection;


namespace AppControl
{
    /// <summary>
    /// 继承系统串口，析构自动关闭
    /// </summary>
    public class MySerialPort : SerialPort
    {
        public MySerialPort()
        {
        }

        protected override void Dispose(bool disposing)
        {
            Stream s = (Stream)typeof(SerialPort).GetField("internalSerialStream", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this);
            if (s != null)
            {
                try
                {                    
                    s.Dispose();
                }
                catch { }
            }
            base.Dispose(disposing);
        }

    }
}
