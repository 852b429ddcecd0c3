namespace 酒店叫醒系统.Interface
{
    using 酒店叫醒系统;
    /// <summary>
    /// A single callback carries the result of an outbound-call marking request; MarkingCallInfo
    /// holds the result.
    /// </summary>
    public interface IRestCommonInterface
    {
        /// <summary>
        /// [Restful接口] 外呼标识返回。<p>
        /// @param data 外呼标识结果
        /// </summary>
        void onLandingCalls(MarkingCallInfo data);
    }
}
