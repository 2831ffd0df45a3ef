#region

using System.Runtime.Serialization;

#endregion

namespace EVMETEC.DomainObject.Common
{
    /// <summary>
    /// Data Contract for Asynchronous Web Requests that have a result that is an object.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    [DataContract]
    public class AsyncResult<T> : AsyncResult
    {
        #region Property Getters/Setters

        [DataMember]
        public T Contents { get; set; }

        #endregion
    }

    /// <summary>
    /// Data Contract for Asynchronous Web Requests with a result.
    /// </summary>
    [DataContract]
    public class AsyncResult
    {
        #region Property Getters/Setters

        [DataMember]
        public AsyncRequest Request { get; set; }
        #endregion
    }
}
