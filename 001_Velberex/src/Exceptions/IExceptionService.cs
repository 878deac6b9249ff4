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
        (bool successful, string message) Initialize();

        /// <summary>
        /// 创建一个报告
        /// </summary>
        (bool successful, string reportFile, string message) PrepareReport(ExceptionContainer data, ReportOptions options = ReportOptions.None);

        /// <summary>
        /// 提交异常报告
        /// </summary>
        /// <param name="reportData">报告JSON数据</param>
        (bool successful, string filePath, string webAddr, string message) SubmitReport(string reportData);

        /// <summary>
        /// 关闭服务
        /// </summary>
        void Shutdown();
    }
}
