/*
 * Finds named or typed elements in a Xamarin.Forms element tree, in the manner of WPF.
 * GetTemplateChild tries the parent's name scope, then searches each layout child depth-first
 * through FindVisualChildren. FindVisualChildren reads a Layout's non-public InternalChildren by
 * reflection and yields matches lazily.
 */
using System.Collections.Generic;
using System.Reflection;
using Xamarin.Forms;

namespace MELNOVIK
{
    /// <summary>
    /// 该类参考了WPF中的实现方式。<para/>
    /// 提供了一些找部件用的方法。
    /// </summary>
    public class VisualTreeHelper
    {
        /// <summary>
        /// 便于对模板部件使用FindByName，当找不到时，会返回null。
        /// </summary>
        public static T GetTemplateChild<T>(Element parent, string name) where T : Element
        {
            if (parent == null)
            {
                return default(T);
            }
            T child = parent.FindByName<T>(name);
            if (child != null) return child;

            // A non-recursive listing is enough because GetTemplateChild recurses into each child
            // itself, so the first match in depth-first order is returned.
            foreach (var item in FindVisualChildren<Element>(parent, false))
            {
                child = GetTemplateChild<T>(item, name);
                if (child != null) return child;
            }

            return default(T);
        }

        /// <summary>
        /// 该方法参考自WPF的VisualTreeHelper。<para/>
        /// 通过反射读取<see cref="Layout"/>非公开的InternalChildren属性来获取其子元素。
        /// </summary>
        public static IEnumerable<T> FindVisualChildren<T>(Element element, bool recursive = true) where T : Element
        {
            // An element that is not a Layout yields nothing, so the walk stops there.
            if (element != null && element is Layout )
            {
                // If the runtime type has no such property, the result is null and nothing is
                // yielded.
                var propertyInfo = element.GetType().GetProperty("InternalChildren", BindingFlags.NonPublic | BindingFlags.Instance);
                if (propertyInfo != null)
                {
                    IEnumerable<Element> children = (IEnumerable<Element>)propertyInfo.GetValue(element);
                    foreach (Element child in children)
                    {
                        if (child != null && child is T)
                            yield return (T)child;
                        // A child that does not match T is still searched, and its matching
                        // descendants come right after it in the sequence.
                        if (recursive)
                            foreach (T desc in FindVisualChildren<T>(child, true))
                                yield return desc;
                    }
                }

            }
        }
    }


}
