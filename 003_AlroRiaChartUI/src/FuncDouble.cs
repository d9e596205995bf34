/*
 * Declares two one-argument delegates, one returning double and one returning any type.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
namespace AlroRia.Chart.UI
{
    internal delegate double FuncDouble<T>(T t);
    internal delegate T2 Func<T1, T2>(T1 t1);
}
