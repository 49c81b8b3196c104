namespace AssemblyCSharp
{
    /// <summary>
    /// 计费失败回调
    /// </summary>
    public delegate void PayFailureHandler(int gunId);

    /// <summary>
    /// 计费成功回调
    /// </summary>
    public delegate void PaySuccessHandler(int gunId);
}
