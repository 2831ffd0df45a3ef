#region

using System.Runtime.Serialization;

#endregion

namespace EVMETEC.DomainObject.Common
{
    /// <summary>
    /// Data Contract that contains the callback response along with the content body.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    [DataContract]
    public class AsyncDataHttpCallback<T>
    {
        #region Property Getters/Setters

        [DataMember]
        public T Content { get; set; }

        [DataMember]
        public AsyncHttpCallback Callback { get; set; }

        #endregion
    }


    /// <summary>
    /// Data Contract that holds the HTTP properties of a callback.
    /// </summary>
    [DataContract]
    public class AsyncHttpCallback
    {
        #region Property Getters/Setters

        [DataMember]
        public string Url { get; set; }

        [DataMember]
        public string Method { get; set; } = "POST";

        [DataMember]
        public string ContentType { get; set; } = "application/json";

        [DataMember]
        public HttpHeader[] Headers { get; set; }

        #endregion

        #region Data Contracts

        [DataContract]
        public class HttpHeader
        {
            [DataMember]
            public string Name { get; set; }

            [DataMember]
            public string Value { get; set; }
        }

        #endregion
    }
}
