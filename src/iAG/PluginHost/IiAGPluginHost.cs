/*
 * Declares what a host offers capture-device plugins: a log severity scale, a logging call and a
 * flag telling whether logging is on.
 */
namespace com.bridenia.iAG.PluginHost
{
    /// <summary>
    /// ログの重要度
    /// </summary>
    public enum Loglevel
    {
        Fatal,
        Error,
        Warn,
        Info,
        Debug
    }

    /// <summary>
    /// キャプチャデバイス(plugin)を提供する側(host)のインターフェース
    /// </summary>
    public interface IiAGPluginHost
    {
        bool IsLoggingEnable { get; }

        void Logging(Loglevel _logLevel, string _message);
    }
}
