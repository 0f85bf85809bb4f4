/*
 * Shared helpers: the step result a sort window returns, generic swaps of variables, label texts
 * and list items, a reflection-based property copier, and a remove-and-return for lists.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Sorting_Visualizer
{
    public enum Result
    {
        KeepGoing,
        Done
    }

    public static class Utils
    {
        public static void Swap<T>(ref T a, ref T b)
        {
            T temp = a;
            a = b;
            b = temp;
        }

        public static void SwapText<T>(T a, T b)
            where T : Control
        {
            // Only Text moves; each control keeps its own colours and position.
            string temp = a.Text;
            a.Text = b.Text;
            b.Text = temp;
        }

        public static void SwapElement<T>(List<T> list, int indexA, int indexB)
        {
            T temp = list[indexA];
            list[indexA] = list[indexB];
            list[indexB] = temp;
        }

        /// <summary>
        /// Copies each public readable property of s onto the same-named public writable property
        /// of t. Properties are matched by name alone, so a type mismatch makes Invoke throw.
        /// </summary>
        public static void CopyTo<T>(this T s, T t)
        {
            // Indexers are passed over: they have no single value to copy.
            foreach (PropertyInfo pS in s.GetType().GetProperties()
                                     .Where(pS => pS.GetIndexParameters().Length == 0))
            {
                foreach (PropertyInfo pT in t.GetType().GetProperties()
                                         .Where(pT => pT.Name == pS.Name))
                {
                    MethodInfo setMethod = pT.GetSetMethod();
                    MethodInfo getMethod = pS.GetGetMethod();

                    if (setMethod != null && getMethod != null)
                    {
                        setMethod.Invoke(t, new[] { getMethod.Invoke(s, null) });
                    }
                }
            }
        }

        /// <summary>
        /// Returns the element it removes; an out-of-range index throws from the indexer before the
        /// list changes.
        /// </summary>
        public static T RemoveIndex<T>(this List<T> list, int index)
        {
            T value = list[index];
            list.RemoveAt(index);
            return value;
        }
    }
}
