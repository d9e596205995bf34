using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using AlroRia.Media;
using AlroRia.Spreadsheet.Extensibility;
using AlroRia.Spreadsheet.UI.Internals;

namespace AlroRia.Spreadsheet.UI
{
	public class ResizeAdornerResources : ResourceDictionary, System.Windows.Markup.IComponentConnector
	{
		public ResizeAdornerResources()
		{
			this.InitializeComponent();
		}

		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[DebuggerNonUserCode]
		public void InitializeComponent()
		{
			if (this._contentLoaded)
			{
				return;
			}
			this._contentLoaded = true;
			Uri resourceLocater = new Uri("/AlroRia.Spreadsheet.UI;component/resources/resizeadornerresources.xaml", UriKind.Relative);
			Application.LoadComponent(this, resourceLocater);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[DebuggerNonUserCode]
		void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
		{
			this._contentLoaded = true;
		}

		private bool _contentLoaded;
	}
}
