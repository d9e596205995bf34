using System;
using System.Windows.Input;

namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// 委托命令
    /// </summary>
    class DelegatingCommand : ICommand
    {
        /// <summary>
        /// 传入参数为内容的命令执行语句
        /// </summary>
        private Action<object> _action;

        /// <summary>
        /// 用于返回是否可以执行的值
        /// </summary>
        public event EventHandler CanExecuteChanged;
        /// <summary>
        /// 初始化委托命令的方法
        /// </summary>
        /// <param name="action">传入参数为内容的命令执行语句</param>
        public DelegatingCommand(Action<object> action)
        {
            _action = action;
        }
        /// <summary>
        /// 执行命令
        /// </summary>
        /// <param name="parameter"></param>
        public void Execute(object parameter)
        {
            // A null action throws here on the first Execute, not in the constructor.
            _action(parameter);
        }

        /// <summary>
        /// 查看命令是否可以执行
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public bool CanExecute(object parameter)
        {
            return true;
        }
    }
}
