/*
 * Keeps a linked list that is walked as a ring through a cursor. AddItem appends an item and, on
 * the first add, points the cursor at the head. Next and Previous move the cursor one node and
 * wrap at either end. Current, Next and Previous all read through the cursor, so it must be set
 * before any of them is used.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace EVMETEC.Common.Collections
{
    [Serializable]
    public class CircularLinkedList<T> : LinkedList<T>
    {
        /// <summary>
        /// Cursor node, set only by AddItem. Items given to the constructor or added through base
        /// LinkedList methods leave it null until AddItem runs, and any read through it then throws
        /// NullReferenceException.
        /// </summary>
        private LinkedListNode<T> _current;

        public CircularLinkedList()
        {
        }

        public CircularLinkedList(IEnumerable<T> collection) 
            : base(collection)
        {
        }

        protected CircularLinkedList(SerializationInfo info, StreamingContext context) 
            : base(info, context)
        {
        }

        public void AddItem(T item)
        {
            AddLast(item);
            // Only the first AddItem call moves the cursor; later appends leave it where it is.
            if (_current == null)
            {
                _current = First;
            }
        }

        public void AddRange(IList<T> items)
        {
            foreach (T item in items)
            {
                AddItem(item);
            }
        }

        public T Current => _current.Value;

        public T Next
        {
            get
            {
                // At the last node Next is null, so the cursor wraps to the first node; with one
                // item the cursor stays on that item.
                _current = _current.Next ?? _current.List.First;
                return _current.Value;
            }
        }

        public T Previous
        {
            get
            {
                // Mirror of Next: from the first node the cursor wraps to the last.
                _current = _current.Previous ?? _current.List.Last;
                return _current.Value;
            }
        }
    }
}
