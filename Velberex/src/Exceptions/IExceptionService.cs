namespace Velberex.Exceptions
{
    /// <summary>
    /// 定义一种报告异常服务
    /// </summary>
    public interface IExceptionService
    {
        /// <summary>
        /// 服务名称
        /// </summary>
        string Name { get; }

        /// <summary>
        /// 初始化报告服务
        /// </summary>
        /// <returns>
        /// <see langword="true"/> 初始化成功。<br></br>
        /// <see langword="false"/> 初始化失败。
        /// </returns>
        (bool Success, string? ErrorMessage) Initialize();

        /// <summary>
        /// 创建一个报告
        /// </summary>
        (bool Success, string? ErrorMessage, string? Body) PrepareReport(ExceptionContainer data, ReportOptions options = ReportOptions.None);

        /// <summary>
        /// 提交异常报告
        /// </summary>
        /// <param name="reportData">报告JSON数据</param>
        (bool Success, string? ErrorType, string? ErrorMessage, string? ServerResponse) SubmitReport(string reportData);

        /// <summary>
        /// 关闭服务
        /// </summary>
        void Shutdown();
    }
}
