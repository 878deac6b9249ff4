namespace Velberex.Exceptions
{
    /// <summary>
    /// 定义一种异常处理程序
    /// </summary>
    public interface IExceptionHandler
    {
        /// <summary>
        /// 处理程序名称
        /// </summary>
        string Name { get; }

        /// <summary>
        /// 初始化异常处理程序
        /// </summary>
        /// <returns>
        /// <see langword="true"/> 初始化成功。<br></br>
        /// <see langword="false"/> 初始化失败。
        /// </returns>
        internal (bool Success, string? ErrorMessage) Initialize();

        /// <summary>
        /// 命令异常处理程序停止处理异常
        /// </summary>
        internal void Shutdown();
    }
}
