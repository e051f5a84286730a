namespace MELNOVIK.GeoComply
{
    /// <summary>
    /// POSAPI 的异常类。
    /// </summary>
    public class PosApiException : System.Exception
    {
        /// <summary>
        /// Message becomes Exception.Message; the code is fixed at construction.
        /// </summary>
        public PosApiException(int code, string message) : base(message)
        {
            this.Code = code;
        }

        /// <summary>
        /// 获取错误代码。
        /// </summary>
        public int Code { get; }
    }
}
