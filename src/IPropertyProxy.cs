/*
 * Declares a proxy contract exposing its wrapped IEvaluation as Target.
 */
namespace OblaLio
{
    internal interface IPropertyProxy
    {
        IEvaluation Target { get; }
    }
}
