using System.Collections.Generic;

namespace ValraVia.Activities.Support.Collection
{
    /// <summary>
    /// First-in first-out queue that holds at most Limit items; adding beyond it drops the oldest.
    /// </summary>
    public class FixedSizeQueue<T>
    {
        private const int Limit = 10;

        private readonly Queue<T> queue = new Queue<T>();

        public int Count
        {
            get { return queue.Count; }
        }

        public void Enqueue(T item)
        {
            queue.Enqueue(item);
            while (queue.Count > Limit)
                queue.Dequeue();
        }

        /// <summary>
        /// Takes the oldest item; default(T) when the queue is empty.
        /// </summary>
        public T Dequeue()
        {
            return queue.Count == 0 ? default(T) : queue.Dequeue();
        }

        public void Clear()
        {
            queue.Clear();
        }
    }
}
