namespace Velberex.FileFormats
{
    /// <summary>
    /// 指定无格式文件格式类型的常量<br></br>
    /// 用于支持<see cref="SUVFormat"/>结构成员的开关<br></br>
    /// <see cref="InspectionMethod.FileExtension"/>和<see cref="InspectionMethod.PreferFileExtension"/>可能会产生两种结果
    /// </summary>
    public enum InspectionMethod
    {
        /// <summary>
        /// 返回<see cref="FormatTypes"/>枚举
        /// </summary>
        FileExtension,
        /// <summary>
        /// 返回<see cref="FormatTypes"/>枚举
        /// </summary>
        FileContents,
        /// <summary>
        /// 返回<see cref="string"/>，<br></br>
        /// <see cref="FormatTypes"/>对应的文件扩展名，<br></br>
        /// 如果<see cref="FormatTypes"/>为<see cref="FormatTypes.Unknown"/>或<see cref="FormatTypes.DataAndContainer"/>则返回原始文件扩展名
        /// </summary>
        PreferFileExtension,
        /// <summary>
        /// 返回<see cref="FormatTypes"/>枚举
        /// </summary>
        PreferFileContents
    }

    /// <summary>
    /// 指定文件格式类型的不具名常量<br></br>
    /// 不能作为Type的其他标志: <br></br>
    /// <see cref="FormatTypes.Unknown"/>, <see cref="FormatTypes.DataAndContainer"/>, ...
    /// </summary>
    [Flags]
    public enum FormatTypes
    {
        /// <summary>
        /// DataAndContainer is Data | Container = 3; Unknown is 0, so it matches no flag test.
        /// </summary>
        Unknown, Data = 1, Container = 2, DataAndContainer = Data | Container,
    }

    /// <summary>
    /// 文件格式类型 (Media Assets)
    /// </summary>
    [Serializable]
    public enum MetaFormat 
    {
        /// <summary>
        /// Unknown is 0, so a default or unset value classifies as unknown.
        /// </summary>
        Unknown,
        Archive, Audio, Image, Video, Text, AudioVideo
    }
}
