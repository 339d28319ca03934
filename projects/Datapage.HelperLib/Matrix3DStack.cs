using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;
using System.Collections;

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    /// <summary>
    /// Create a Stack to store transformed matrixes
    /// </summary>
    public class Matrix3DStack: IEnumerable<System.Windows.Media.Media3D.Matrix3D>, ICollection
    {
        /// <summary>
        /// Returns the top matrix, the one added last, without removing it. On an empty stack the
        /// index is -1 and the list throws ArgumentOutOfRangeException.
        /// </summary>
        public Matrix3D Peek()
        {
            return _storage[_storage.Count - 1];
        }

        /// <summary>
        /// pushes the specified value.
        /// </summary>
        /// <param name="item">The item.</param>
        public void Push(Matrix3D item)
        {
            _storage.Add(item);
        }
        /// <summary>
        /// Appended another matrix.
        /// </summary>
        /// <param name="item">The item.</param>
        public void  Append(Matrix3D item)
        {
             // Combines item with a copy of the current top and pushes the result as a new top.
             // Matrix3D is a struct, so the old top stays unchanged underneath and Pop restores
             // it.
             if (Count > 0)
            {
                Matrix3D tmp = Peek();
                tmp.Append(item);
                Push(tmp);
            }
            else
            {
                Push(item);
            }
        }

        /// <summary>
        /// Like Append, but item is multiplied on the left of the current top. An empty stack just
        /// takes item as the first entry.
        /// </summary>
        public void Prepend(Matrix3D item)
        {
            if (Count > 0)
            {
                Matrix3D tmp = Peek();
                tmp.Prepend(item);
                Push(tmp);
            }
            else
            {
                Push(item);
            }
        }

        /// <summary>
        /// Pops this instance.
        /// </summary>
        /// <returns></returns>
        public Matrix3D Pop()
        {
            // An empty stack throws inside Peek, before anything is removed.
            Matrix3D result = Peek();
            _storage.RemoveAt(_storage.Count - 1);

            return result;
        }

        /// <summary>
        /// Gets the count.
        /// </summary>
        /// <value>The count.</value>
        public int Count
        {
            get { return _storage.Count; }
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        private void Clear()
        {
            _storage.Clear();
        }

        /// <summary>
        /// Determines whether the <see cref="Matrix3DStack"/> contains the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>
        ///     <c>true</c> if [contains] [the specified item]; otherwise, <c>false</c>.
        /// </returns>
        private bool Contains(Matrix3D item)
        {
            return _storage.Contains(item);
        }


         #region Inner members

         /// <summary>
        /// The storage for matrix items
        /// </summary>
        private readonly List<Matrix3D> _storage = new List<Matrix3D>();

        #endregion

         #region ICollection Members

         void ICollection.CopyTo(Array array, int index)
         {
             ((ICollection)_storage).CopyTo(array, index);
         }

         bool ICollection.IsSynchronized
         {
             get { return ((ICollection)_storage).IsSynchronized; }
         }

         object ICollection.SyncRoot
         {
             get { return ((ICollection)_storage).SyncRoot; }
         }


         #endregion

         #region IEnumerable<Matrix3D> Members

         IEnumerator IEnumerable.GetEnumerator()
         {
             return ((IEnumerable<Matrix3D>)this).GetEnumerator();
         }

         IEnumerator<Matrix3D> IEnumerable<Matrix3D>.GetEnumerator()
         {
             // Enumerates from the top down, as a stack reads. ICollection.CopyTo copies from the
             // bottom up, so the two orders differ.
             for (int i = _storage.Count-1; i >= 0; i--)
             {
                 yield return _storage[i];
             }
         }
         #endregion
    }
}
