using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace AlroRia.UI.Internals
{
    /// <summary>
    /// Key of a menu item template by role, display size and whether the item runs a command;
    /// equal when all three are equal.
    /// </summary>
    internal class MenuItemTemplateKey : ResourceKey
    {
        private readonly MenuItemRole _role;
        private readonly ControlState _state;
        private readonly bool _hasCommand;

        public MenuItemTemplateKey(MenuItemRole role, ControlState state, bool hasCommand)
        {
            _role = role;
            _state = state;
            _hasCommand = hasCommand;
        }

        public override Assembly Assembly
        {
            get { return typeof(MenuItemTemplateKey).Assembly; }
        }

        public override bool Equals(object obj)
        {
            var other = obj as MenuItemTemplateKey;
            return other != null && other._role == _role && other._state == _state && other._hasCommand == _hasCommand;
        }

        public override int GetHashCode()
        {
            return ((int)_role * 8 + (int)_state) * 2 + (_hasCommand ? 1 : 0);
        }

        public override string ToString()
        {
            return _role + "/" + _state + (_hasCommand ? "" : "/NoCommand");
        }
    }
}
