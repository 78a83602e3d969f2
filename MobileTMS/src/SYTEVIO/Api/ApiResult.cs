namespace SYTEVIO.Api
{
    /// <summary>
    /// The outcome of a server call: whether it succeeded and what it returned.
    /// </summary>
    public class ApiResult<T>
    {
        public bool Success { get; set; }

        public T Object { get; set; }
    }
}
