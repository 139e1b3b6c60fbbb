// Stand-in for the maker's Obremex.CommonLib.Util library (not available here): a thread-safe
// FIFO cache, string shortening and a 16-character MD5 digest.
using System;
using System.Collections.Generic;
using System.Text;

namespace Obremex.CommonLib.Util
{
    public class SmartCache<T>
    {
        private readonly Queue<T> _items = new Queue<T>();
        private readonly object _lock = new object();

        // The key is accepted as callers pass it; items are served in arrival order.
        public void Enqueue(string key, T item)
        {
            lock (_lock)
            {
                _items.Enqueue(item);
            }
        }

        // Up to count items, oldest first.
        public List<T> Dequeue(int count)
        {
            List<T> result = new List<T>();
            lock (_lock)
            {
                while (result.Count < count && _items.Count > 0)
                {
                    result.Add(_items.Dequeue());
                }
            }
            return result;
        }
    }

    public static class StringHelper
    {
        // Text longer than length is cut to length characters, with "..." added when ellipsis is set.
        public static string cutString(string text, int length, bool ellipsis)
        {
            if (text == null || text.Length <= length)
            {
                return text;
            }
            return text.Substring(0, length) + (ellipsis ? "..." : "");
        }
    }

    public static class Cryptography
    {
        public static class MD5
        {
            // The middle 16 characters of the 32-character lowercase MD5 hex of the UTF-8 text.
            public static string Encrypt16(string text)
            {
                using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
                {
                    byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text));
                    StringBuilder hex = new StringBuilder();
                    foreach (byte b in hash)
                    {
                        hex.Append(b.ToString("x2"));
                    }
                    return hex.ToString().Substring(8, 16);
                }
            }
        }
    }
}
