using System;
using UnityEngine;
using Object = UnityEngine.Object;

public abstract class PangleBase
{
    /// <summary>
    /// A const is copied into callers at compile time, so changing it needs those callers rebuilt.
    /// </summary>
    public const string PangleSdkVersion = "4.0.1.1";

    /// <summary>
    /// 初始化SDK
    /// </summary>
    /// <param name="callback">初始化回调</param>
    public delegate void InitializeSDK(PangleInitializeCallBack callback);

    /// <summary>
    /// 初始化回调
    /// </summary>
    /// <param name="success">初始化结果</param>
    /// <param name="message">失败情况下的错误描述</param>
    public delegate void PangleInitializeCallBack(bool success, string message);
}
