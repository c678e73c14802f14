/*
 * Holds the child controls of one component, setting that component as Parent on each control
 * added or inserted and clearing it on removal. Add keeps McField items in ascending order of
 * their Common.BuildKey strings by inserting each before the first item whose key is not smaller.
 * Other control types, and anything placed through Insert, skip this ordering. McControlException
 * carries the control an error is about alongside the message and the inner exception.
 */
using System;
using System.Collections;
using SelvaRa.Scanner.Tools;

namespace SelvaRa.Scanner.Define.Objects
{
    [Serializable()]
    public class McControlCollection : System.Collections.CollectionBase
    {
        public McControlCollection()
            : base()
        {
        }
        /// <summary>
        /// Collections made with the public constructor have no parent, so the Parent of their
        /// controls is left untouched.
        /// </summary>
        internal McControlCollection(McComponent parent)
        {
            this.parent = parent;
        }

        public McControl this[int index]
        {
            get
            {
                return List[index] as McControl;
            }
        }
        private McComponent parent;

        #region Methods
        public McControl Add(McControl value)
        {
            if (parent != null)
            {
                value.Parent = parent;
            }
            // An exact type test, so subclasses of McField are appended rather than sorted.
            if (value.GetType() == typeof(McField))
            {
                // Example: with existing keys "B" and "D", a new key "C" compares greater than "B"
                // and not greater than "D", so it is inserted at index 1. On equal keys the new
                // field goes before the existing one.
                String key = Common.BuildKey(value), tkey;
                int i = 0;
                for (; i < List.Count; i++)
                {
                    tkey = Common.BuildKey(List[i] as McControl);
                    if (key.CompareTo(tkey) <= 0)
                        break;
                }
                // If no key was larger, the loop ran to the end and the field is appended.
                if (i < List.Count)
                    List.Insert(i, value);
                else
                    List.Add(value);
            }
            else
            {
                List.Add(value);
            }
            return value;
        }

        public void AddRange(McControl[] values)
        {
            foreach (McControl c in values)
            {
                Add(c);
            }
        }

        public bool Contains(McControl value)
        {
            return (List.Contains(value));
        }

        public int IndexOf(McControl value)
        {
            return (List.IndexOf(value));
        }

        public void Insert(int index, McControl value)
        {

            // Placement is at the caller's index with no key ordering, but Parent is still
            // assigned.
            if (parent != null)
            {
                value.Parent = parent;
            }

            List.Insert(index, value);
        }

        public void Remove(McControl value)
        {
            // Parent is cleared only when it still points at this collection's owner, so a control
            // already moved elsewhere keeps its new parent.
            if (parent == value.Parent)
            {
                value.Parent = null;
            }

            List.Remove(value);
        }

        #endregion
    }

    #region McControlException class
    public class McControlException : Exception
    {
        private McControl control;

        public McControlException(McControl control, string message, Exception innerException)
            : base(message, innerException)
        {
            this.control = control;
        }

        public McControl Control
        {
            get
            {
                return control;
            }
        }
    }
    #endregion
}
