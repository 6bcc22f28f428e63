/*
 * Linear-search helpers over lists. FindIndex returns the position of the first element that
 * matches a predicate. Find scans a non-generic IList for the first element of type T that passes
 * an optional predicate. Both return a sentinel value, -1 or default(T), rather than throwing when
 * the list is null, empty or holds no match.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace M4
{
    public static class BindingListExtensions
    {
        /// <summary>
        /// The lowest matching index wins when there are duplicates; for [3, 5, 5] and x =&gt; x ==
        /// 5 the result is 1.
        /// </summary>
        public static int FindIndex<T>(this IList<T> self, Predicate<T> predicate)
        {
            if (self != null && self.Count > 0)
            {
                for (int i = 0; i < self.Count; ++i)
                {
                    if (predicate(self[i]))
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Elements of other types fail the type test and are skipped, as do null entries. With no
        /// predicate, the first T-typed element is returned: Find&lt;string&gt; on [1, "a", "b"]
        /// gives "a".
        /// </summary>
        public static T Find<T>(this IList self, Predicate<T> predicate = null)
        {
            if (self != null && self.Count > 0)
            {
                for (int i = 0; i < self.Count; ++i)
                {
                    object obj = self[i];
                    if (obj is T objT)
                    {
                        if (predicate == null || predicate(objT))
                        {
                            return objT;
                        }
                    }
                }
            }

            return default(T);
        }
    }
}
