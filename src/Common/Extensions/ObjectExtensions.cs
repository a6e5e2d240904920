/*
 * Small extension helpers for null handling, raising events, strings and dictionaries, used as
 * one-line shortcuts elsewhere. None of them keep state. The null-tolerant ones are Raise,
 * IfNotNull, IfNull and ToEnumerableWithNullCheck; the others expect a non-null receiver.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IXRIRIX.Common.Extensions
{
    public static class ObjectExtensions
    {
        public static T Cast<T>(this object value) => (T)value;

        public static void IfNotNull<T>(this T value, Action<T> action)
        {
            if (value != null)
            {
                action(value);
            }
        }

        public static TResult IfNull<T, TResult>(this T value, Func<TResult> whenNull, Func<T, TResult> whenNotNull)
            => value == null ? whenNull() : whenNotNull(value);

        /// <summary>
        /// The null-conditional call makes raising an event with no subscribers a no-op.
        /// </summary>
        public static void Raise(this EventHandler handler, object sender) => handler?.Invoke(sender, EventArgs.Empty);

        public static void Raise<T>(this EventHandler<T> handler, object sender, T args) => handler?.Invoke(sender, args);

        public static IEnumerable<T> ToEnumerableWithNullCheck<T>(this IEnumerable<T> items) => items ?? Enumerable.Empty<T>();

        public static bool IsNullOrEmpty(this string value) => string.IsNullOrEmpty(value);

        public static IEnumerable<string> WhereIsNotNullOrEmpty(this IEnumerable<string> items) => items.Where(s => !string.IsNullOrEmpty(s));

        /// <summary>Keeps the first max characters of a longer text and appends the suffix.</summary>
        public static string Ellipsis(this string value, int max, string suffix = "...")
        {
            // A null text, or one no longer than max, comes back unchanged, so the result can
            // still be null.
            if (value == null || value.Length <= max)
            {
                return value;
            }

            // For "Hello world" with max 5 this gives "Hello...", so the result is max plus the
            // suffix length long.
            return value.Substring(0, max) + suffix;
        }

        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            // A null items throws here; pass it through ToEnumerableWithNullCheck first when it
            // may be null.
            foreach (var item in items)
            {
                action(item);
            }
        }

        public static TValue GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue = default(TValue))
            => dictionary.TryGetValue(key, out var value) ? value : defaultValue;
    }
}
