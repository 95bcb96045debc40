using System;
using System.Collections.Generic;
using System.Linq;

namespace CalAppPlatform
{
    /// <summary>
    /// Sorts a key list in place, optionally carrying one or two item lists along so that items
    /// keep the position of their key; item lists must be at least as long as the key list.
    /// </summary>
    public static class Sorting
    {
        public static void Sort<T>(IList<T> keys)
        {
            Sort(keys, Comparer<T>.Default);
        }

        public static void Sort<TKey, TItem>(IList<TKey> keys, IList<TItem> items)
        {
            Sort(keys, items, Comparer<TKey>.Default);
        }

        public static void Sort<TKey, TItem1, TItem2>(IList<TKey> keys, IList<TItem1> items1, IList<TItem2> items2)
        {
            Sort(keys, items1, items2, Comparer<TKey>.Default);
        }

        /// <summary>
        /// Null keys or comparer throw; zero or one key returns at once, and List&lt;T&gt; or T[]
        /// are handed to the framework sort, which is not stable, so equal keys may change order.
        /// </summary>
        public static void Sort<T>(IList<T> keys, IComparer<T> comparer)
        {
            if (keys == null)
            {
                throw new ArgumentNullException("keys");
            }
            if (comparer == null)
            {
                throw new ArgumentNullException("comparer");
            }

            if (keys.Count <= 1)
            {
                // nothing to sort on 0 or 1 items
                return;
            }

            // With two keys one comparison settles the order, so the median-of-three setup is
            // skipped.
            if (keys.Count == 2)
            {
                // just do simple swap to eliminate needless comparer.Compare on all the tests
                if (comparer.Compare(keys[0], keys[1]) > 0)
                {
                    Swap(keys, 0, 1);
                }
                return;
            }

            // set up to use default list/array sorting incase T is liked one of those collections
            List<T> list = keys as List<T>;
            if (list != null)
            {
                // use the list's sorting
                list.Sort(comparer);
                return;
            }

            T[] array = keys as T[];
            if (array != null)
            {
                // use the array's sorting
                Array.Sort(array, comparer);
                return;
            }

            // if the keys are not lists or arrays, then use of quicksort

            QuickSort(keys, comparer, 0, keys.Count - 1);
        }

        /// <summary>
        /// The array fast path is only taken when both keys and items are arrays; Array.Sort then
        /// moves items with their keys. Any other pairing falls back to the tandem quicksort below.
        /// </summary>
        public static void Sort<TKey, TItem>(IList<TKey> keys, IList<TItem> items, IComparer<TKey> comparer)
        {
            if (keys == null)
            {
                throw new ArgumentNullException("keys");
            }
            if (items == null)
            {
                throw new ArgumentNullException("items");
            }
            if (comparer == null)
            {
                throw new ArgumentNullException("comparer");
            }

            TKey[] keysArr = keys as TKey[];
            TItem[] itemsArr = items as TItem[];
            if (keysArr != null && itemsArr != null)
            {
                Array.Sort(keysArr, itemsArr, comparer);
                return;
            }

            // With zero keys right is -1, and one key gives right equal to left; in both cases
            // there is nothing to sort, so QuickSort is not entered.
            if (keys.Count <= 1)
            {
                return;
            }
            QuickSort(keys, items, comparer, 0, keys.Count - 1);
        }

        public static void Sort<TKey, TItem1, TItem2>(IList<TKey> keys, IList<TItem1> items1, IList<TItem2> items2, IComparer<TKey> comparer)
        {
            if (keys == null)
            {
                throw new ArgumentNullException("keys");
            }
            if (items1 == null)
            {
                throw new ArgumentNullException("items1");
            }
            if (items2 == null)
            {
                throw new ArgumentNullException("items2");
            }
            if (comparer == null)
            {
                throw new ArgumentNullException("comparer");
            }

            // Zero or one key needs no sorting, so QuickSort is only entered with two or more keys.
            if (keys.Count <= 1)
            {
                return;
            }
            QuickSort(keys, items1, items2, comparer, 0, keys.Count - 1);
        }

        private static void QuickSort<T>(IList<T> keys, IComparer<T> comparer, int left, int right)
        {
            // this is a classic quicksort implementation...

            do
            {
                // the idea is to eliminate recursion by iterating on the larger list
                // and using recursion on the smaller list, this keeps the stack to O(log n)

                int i = left;
                int j = right;
                // Written as left plus half the span so that left + right cannot overflow int on
                // very large lists.
                int pivotIndex = i + ((j - i) >> 1);

                // speed up to avoid extra test logic if the left, center, or right elements are already in order.
                if (comparer.Compare(keys[i], keys[pivotIndex]) > 0)
                {
                    Swap(keys, i, pivotIndex);
                }
                if (comparer.Compare(keys[i], keys[j]) > 0)
                {
                    Swap(keys, i, j);
                }
                if (comparer.Compare(keys[pivotIndex], keys[j]) > 0)
                {
                    Swap(keys, pivotIndex, j);
                }
                // The pivot value is copied because later swaps may move the element away from
                // pivotIndex.
                T pivotKey = keys[pivotIndex];
                while (true)
                {
                    while (comparer.Compare(keys[i], pivotKey) < 0)
                    {
                        i++;
                    }
                    while (comparer.Compare(pivotKey, keys[j]) < 0)
                    {
                        j--;
                    }
                    // The scans crossed without finding an out-of-place pair, so the partition is
                    // done.
                    if (i > j)
                    {
                        break;
                    }
                    // When i == j both scans stopped on a key equal to the pivot; no swap is
                    // needed but both indexes still step past it.
                    if (i < j)
                    {
                        Swap(keys, i, j);
                    }
                    i++;
                    j--;
                    if (i > j)
                    {
                        break;
                    }
                }

                // it is more efficient to sort the smaller part with recursion, and use
                // iteration to eliminate recursion on the larger half
                // ideally, this will result in limiting stack to O(log n)
                if (j - left <= right - i)
                {
                    if (left < j)
                    {
                        QuickSort(keys, comparer, left, j);
                    }
                    left = i;
                }
                else
                {
                    if (i < right)
                    {
                        QuickSort(keys, comparer, i, right);
                    }
                    right = j;
                }
            } while (left < right);
        }

        private static void QuickSort<T, TItems>(IList<T> keys, IList<TItems> items, IComparer<T> comparer, int left, int right)
        {
            // this is a classic quicksort implementation with added "tandem" sorting on a second list...

            do
            {
                // the idea is to eliminate recursion by iterating on the larger list
                // and using recursion on the smaller list, this keeps the stack to O(log n)

                int i = left;
                int j = right;
                int pivotIndex = i + ((j - i) >> 1);

                // speed up to avoid extra test logic if the left, center, or right elements are already in order.
                if (comparer.Compare(keys[i], keys[pivotIndex]) > 0)
                {
                    // Every key swap is repeated on items with the same indexes; leaving one out
                    // would split an item from its key.
                    Swap(keys, i, pivotIndex);
                    Swap(items, i, pivotIndex);
                }
                if (comparer.Compare(keys[i], keys[j]) > 0)
                {
                    Swap(keys, i, j);
                    Swap(items, i, j);
                }
                if (comparer.Compare(keys[pivotIndex], keys[j]) > 0)
                {
                    Swap(keys, pivotIndex, j);
                    Swap(items, pivotIndex, j);
                }
                T pivotKey = keys[pivotIndex];
                while (true)
                {
                    while (comparer.Compare(keys[i], pivotKey) < 0)
                    {
                        i++;
                    }
                    while (comparer.Compare(pivotKey, keys[j]) < 0)
                    {
                        j--;
                    }
                    if (i > j)
                    {
                        break;
                    }
                    if (i < j)
                    {
                        Swap(keys, i, j);
                        Swap(items, i, j);
                    }
                    i++;
                    j--;
                    if (i > j)
                    {
                        break;
                    }
                }

                // it is more efficient to sort the smaller part with recursion, and use
                // iteration to eliminate recursion on the larger half
                // ideally, this will result in limiting stack to O(log n)
                if (j - left <= right - i)
                {
                    if (left < j)
                    {
                        QuickSort(keys, items, comparer, left, j);
                    }
                    left = i;
                }
                else
                {
                    if (i < right)
                    {
                        QuickSort(keys, items, comparer, i, right);
                    }
                    right = j;
                }
            } while (left < right);
        }

        private static void QuickSort<T, TItems1, TItems2>(IList<T> keys, IList<TItems1> items1, IList<TItems2> items2, IComparer<T> comparer, int left, int right)
        {
            // this is a classic quicksort implementation with added "tandem" sorting on 2 more list...

            do
            {
                // the idea is to eliminate recursion by iterating on the larger list
                // and using recursion on the smaller list, this keeps the stack to O(log n)

                int i = left;
                int j = right;
                int pivotIndex = i + ((j - i) >> 1);

                // speed up to avoid extra test logic if the left, center, or right elements are already in order.
                if (comparer.Compare(keys[i], keys[pivotIndex]) > 0)
                {
                    // Both item lists follow every key swap so all three lists stay aligned by
                    // index.
                    Swap(keys, i, pivotIndex);
                    Swap(items1, i, pivotIndex);
                    Swap(items2, i, pivotIndex);
                }
                if (comparer.Compare(keys[i], keys[j]) > 0)
                {
                    Swap(keys, i, j);
                    Swap(items1, i, j);
                    Swap(items2, i, j);
                }
                if (comparer.Compare(keys[pivotIndex], keys[j]) > 0)
                {
                    Swap(keys, pivotIndex, j);
                    Swap(items1, pivotIndex, j);
                    Swap(items2, pivotIndex, j);
                }
                T pivotKey = keys[pivotIndex];
                while (true)
                {
                    while (comparer.Compare(keys[i], pivotKey) < 0)
                    {
                        i++;
                    }
                    while (comparer.Compare(pivotKey, keys[j]) < 0)
                    {
                        j--;
                    }
                    if (i > j)
                    {
                        break;
                    }
                    if (i < j)
                    {
                        Swap(keys, i, j);
                        Swap(items1, i, j);
                        Swap(items2, i, j);
                    }
                    i++;
                    j--;
                    if (i > j)
                    {
                        break;
                    }
                }

                // it is more efficient to sort the smaller part with recursion, and use
                // iteration to eliminate recursion on the larger half
                // ideally, this will result in limiting stack to O(log n)
                if (j - left <= right - i)
                {
                    if (left < j)
                    {
                        QuickSort(keys, items1, items2, comparer, left, j);
                    }
                    left = i;
                }
                else
                {
                    if (i < right)
                    {
                        QuickSort(keys, items1, items2, comparer, i, right);
                    }
                    right = j;
                }
            } while (left < right);
        }

        /// <summary>
        /// Used for keys and item lists alike; a and b may be equal, which leaves the list
        /// unchanged.
        /// </summary>
        private static void Swap<T>(IList<T> keys, int a, int b)
        {
            var tmp = keys[a];
            keys[a] = keys[b];
            keys[b] = tmp;
        }
        
    }
}
