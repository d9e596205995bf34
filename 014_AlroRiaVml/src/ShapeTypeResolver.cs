/*
 * Defers work that needs a shape type until all types are known. AddAction queues callbacks under
 * a type id, AddShapeType collects the types, and Resolve runs each type's queued callbacks with
 * that type. Actions or types added after Resolve are not handled unless Resolve is called again.
 */
namespace AlroRia.Vml
{
	using AlroRia.Vml.Serialization;
	using System;
	using System.Collections.Generic;

	class ShapeTypeResolver
	{
		private readonly Dictionary<string, List<Action<ShapeType>>> _table = new Dictionary<string, List<Action<ShapeType>>>();

		private readonly List<ShapeType> _shapeTypes = new List<ShapeType>();

		public void AddAction(string shapeTypeId, Action<ShapeType> action)
		{
			List<Action<ShapeType>> actions;

			if (!this._table.TryGetValue(shapeTypeId, out actions))
			{
				actions = new List<Action<ShapeType>>();
				this._table.Add(shapeTypeId, actions);
			}

			actions.Add(action);
		}

		public void AddShapeType(ShapeType shapeType)
		{
			this._shapeTypes.Add(shapeType);
		}

		public void Resolve()
		{
			foreach (var shapeType in this._shapeTypes)
			{
				List<Action<ShapeType>> actions;

				// A type with no queued actions is skipped, and actions queued under an id that no
				// type has never run. If two types share an id, both receive the same actions.
				this._table.TryGetValue(shapeType.Id, out actions);

				if (actions != null)
				{
					foreach (var action in actions)
					{
						action(shapeType);
					}
				}
			}
		}
	}
}
