namespace RDPWin.Business.Interop
{
    /// <summary>
    /// The value a Win32 call filled in, and whether the call succeeded.
    /// </summary>
    internal class HResult<T>
    {
        public HResult(bool succeeded, T value)
        {
            Succeeded = succeeded;
            Value = value;
        }

        public bool Succeeded { get; private set; }
        public T Value { get; private set; }
    }
}
