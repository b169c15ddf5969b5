/*
 * Text helpers for the text boxes: MaxLength is counted in bytes, a Chinese character as two.
 */
namespace AppControl
{
    public static class TextOpt
    {
        /// <summary>
        /// 计算字符串的字节数（非 ASCII 字符按 2 个字节计）
        /// </summary>
        public static int CalcBytesCount(string text)
        {
            if (string.IsNullOrEmpty(text)) return 0;
            int count = 0;
            foreach (char c in text)
            {
                count += c > 0x7F ? 2 : 1;
            }
            return count;
        }
    }
}
