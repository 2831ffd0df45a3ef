/*
 * Request and result shapes for transactions. A TransactionRequest holds transactions, each
 * transaction holds data elements, each element holds rows, and each row holds name/value edits.
 * TransactionResult returns the processed request in Results and adds messages and counts.
 */
using System.Collections.Generic;

namespace EvlaVia.Prinetra.Library.API.Models
{
    public class Edit
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    public class Row
    {
        /// <summary>
        /// The request classes create their lists in the constructor, so callers can add edits,
        /// keys, rows and elements straight away; the result classes leave their lists null.
        /// </summary>
        public Row()
        {
            Edits = new List<Edit>();
        }

        public List<Edit> Edits { get; set; }
    }

    public class DataElement
    {
        public DataElement()
        {
            Keys = new List<string>();
            Rows = new List<Row>();
        }

        public string Name { get; set; }
        public string Type { get; set; }
        public List<string> Keys { get; set; }
        public List<Row> Rows { get; set; }
    }

    public class Transaction
    {
        public Transaction()
        {
            // Every new transaction starts with Status "New" unless the caller sets another value.
            Status = "New";
            DataElements = new List<DataElement>();
        }

        public string Status { get; set; }
        public List<DataElement> DataElements { get; set; }
    }

    public class TransactionRequest
    {
        public TransactionRequest()
        {
            Transactions = new List<Transaction>();
        }

        public string Name { get; set; }
        public bool UseCodeValues { get; set; }
        public List<Transaction> Transactions { get; set; }
    }

    public class TransactionResult
    {
        public Results Results { get; set; }
        public List<string> Messages { get; set; }
        public Summary Summary { get; set; }
    }

    public class Summary
    {
        /// <summary>
        /// Failed, Succeeded and Other are plain counts that stay 0 when not set.
        /// </summary>
        public int Failed { get; set; }
        public int Succeeded { get; set; }
        public int Other { get; set; }
    }

    public class Results
    {
        public string Name { get; set; }
        public bool UseCodeValues { get; set; }
        public bool IgnoreDisabled { get; set; }
        public List<Transaction> Transactions { get; set; }
        public object Query { get; set; }
        public List<object> FieldMap { get; set; }
        public int TransactionSplitMethod { get; set; }
        public object Parameters { get; set; }
    }
}
