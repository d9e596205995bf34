using System;
using System.Collections.Generic;

namespace AlroRia.Chart.Internals
{
	/// <summary>
	/// Charts and axes refer to axes by id, and the axes are read after the charts: the actions
	/// that set an axis are kept until every axis of the plot area is known.
	/// </summary>
	internal class AxisResolver
	{
		private readonly Dictionary<uint, Axis> _axes = new Dictionary<uint, Axis>();

		private readonly List<KeyValuePair<uint, Action<Axis>>> _actions = new List<KeyValuePair<uint, Action<Axis>>>();

		/// <summary>
		/// A null id (an optional axId that was absent) adds nothing.
		/// </summary>
		public void AddAction(uint? id, Action<Axis> action)
		{
			if (id != null)
			{
				this._actions.Add(new KeyValuePair<uint, Action<Axis>>(id.Value, action));
			}
		}

		public void AddAxis(Axis axis)
		{
			this._axes[axis.Id] = axis;
		}

		/// <summary>
		/// Runs the actions whose axis was read; an id naming no axis leaves its target as it was.
		/// </summary>
		public void Resolve()
		{
			foreach (KeyValuePair<uint, Action<Axis>> action in this._actions)
			{
				Axis axis;
				if (this._axes.TryGetValue(action.Key, out axis))
				{
					action.Value(axis);
				}
			}
			this._actions.Clear();
		}
	}
}
