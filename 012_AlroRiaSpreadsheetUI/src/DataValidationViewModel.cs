/*
 * Wraps a DataValidation for binding. Type and Operator read and write straight through to that
 * instance and then raise a property change notice, and Model exposes the same wrapped instance.
 */
using AlroRia.Core.Notification;
using System;

namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// 表格数据验证管理类
    /// </summary>
    class DataValidationViewModel : ViewModelBase
    {
        /// <summary>
        /// 表格数据验证声明实例
        /// </summary>
        private readonly DataValidation _dataValidation;
        /// <summary>
        /// 初始化数据对象方法,传入已被实例化了的DataValidation对象
        /// </summary>
        /// <param name="dataValidation"></param>
        public DataValidationViewModel(DataValidation dataValidation)
        {
            // Stored as given; the setters below change this object rather than a copy kept here.
            _dataValidation = dataValidation;
        }
        /// <summary>
        /// 为_dataValidation对象赋新值，并执行更改属性的方法。
        /// </summary>
        /// <value></value>
        public DataValidationType Type 
        { 
            get{return _dataValidation.Type;}
            set
            {
                _dataValidation.Type = value;
                // The name passed must match the property name for bindings to refresh; the notice
                // is raised even when the value did not change.
                notifyPropertyChanged("Type");
            }
        }
        /// <summary>
        /// 为_dataValidation对象赋新值，并执行更改属性的方法。
        /// </summary>
        /// <value></value>
        public DataValidationOperator Operator
        {
            get { return _dataValidation.Operator; }
            set
            {
                _dataValidation.Operator = value;
                // As with Type, the write comes before the notice, so listeners read the new
                // value.
                notifyPropertyChanged("Operator");
            }
        }
        /// <summary>
        /// _dataValidation对象
        /// </summary>
        /// <value></value>
        public DataValidation Model { get { return _dataValidation; } }
        /// <summary>
        /// 操作选项
        /// </summary>
        /// <value></value>
        public string FirstFormulaLabel { get { return "Formula"; } }
        /// <summary>
        /// 操作选项
        /// </summary>
        /// <value></value>
        public string SecondFormulaLabel { get { return "Formula"; } }

    }
}
