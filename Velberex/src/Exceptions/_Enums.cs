namespace Velberex.Exceptions
{
    /// <summary>
    /// First-Chance Exception是指在异常触发之后展开之前所触发的事件。
    /// </summary>
    [Flags]
    public enum CaptureMode
    {
        None = 0, Disabled = None,
        FirstChance = 1, NonUi = 2, Ui = 4,
        /// <summary>Unhandled exceptions of the application domain (non-UI threads).</summary>
        CaptureUnhandledDomainExceptions = NonUi, Local = NonUi,
        /// <summary>Unhandled exceptions of the UI thread, which are shown to the user.</summary>
        CaptureUnhandledThreadExceptions = Ui, ShowUiAlert = Ui,
        /// <summary>
        /// All is NonUi | Ui = 6 and leaves out FirstChance, so that flag must be added on its own.
        /// </summary>
        All = NonUi | Ui
    }

    /// <summary>
    /// 创建一个响应策略
    /// </summary>
    public enum SubmissionMode {
        /// <summary>
        /// 交互响应
        /// </summary>
        InteractiveUser, Interactive = InteractiveUser,
        /// <summary>
        /// 静默响应
        /// </summary>
        Silent,
    }

    [Flags]
    public enum ReportOptions
    {
        /// <summary>
        /// Implicit values make None 0 and IncludeAppLog 1; further flags need explicit powers of
        /// two.
        /// </summary>
        None, IncludeAppLog
    }
}
