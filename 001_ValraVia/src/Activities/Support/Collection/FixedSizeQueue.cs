using System.Collections.Generic;

namespace ValraVia.Activities.Support.Collection
{
    /// <summary>
    /// First-in first-out queue that holds at most Limit items; adding beyond it drops the oldest.
    /// Safe to use from several threads.
    /// </summary>
    public class FixedSizeQueue<T>
    {
        private readonly Queue<T> queue = new Queue<T>();

        public int Limit { get; set; } = 10;

        public int Count
        {
            get { lock (queue) { return queue.Count; } }
        }

        public void Enqueue(T item)
        {
            lock (queue)
            {
                queue.Enqueue(item);
                while (queue.Count > Limit)
                    queue.Dequeue();
            }
        }

        /// <summary>
        /// Takes the oldest item; default(T) when the queue is empty.
        /// </summary>
        public T Dequeue()
        {
            lock (queue) { return queue.Count == 0 ? default(T) : queue.Dequeue(); }
        }

        public void Clear()
        {
            lock (queue) { queue.Clear(); }
        }
    }
}
