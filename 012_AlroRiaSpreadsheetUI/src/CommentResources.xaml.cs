/*
 * Code-behind for a resource dictionary whose comment template is a TextBox bound to a Comment.
 * When the box gains focus, a ResizeAdorner is put on its ContentPresenter, and the adorner's drag
 * events move or resize the Comment by changing its margins and size. Losing focus removes that
 * adorner and clears the edited flag. Escape moves focus elsewhere, which starts that cleanup. A
 * lazily created shared instance lets callers reuse one copy of these resources.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.Contracts;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using AlroRia.Spreadsheet.UI.Internals;

namespace AlroRia.Spreadsheet.UI
{
    public partial class CommentResources
    {
        private static CommentResources _instance;
        internal static CommentResources Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new CommentResources();
                return _instance;
            }
        }

        public CommentResources()
        {
            InitializeComponent();
        }

        private void root_GotFocus(object sender, RoutedEventArgs e)
        {
            var target = (FrameworkElement)sender;
            var comment = (Comment)target.DataContext;
            var layer = AdornerLayer.GetAdornerLayer(target);
            var content = (FrameworkElement)target.TemplatedParent;
            Contract.Assert(content is ContentPresenter);
            var adorner = new ResizeAdorner(content);
            // The adorner is kept in Tag so RootLostFocus can find and remove the same instance
            // later.
            target.Tag = adorner;
            // These local handlers capture the Comment bound at focus time, so each adorner
            // updates only that comment.
            void OnDragDelta(object sender_, DragDeltaEventArgs args)
                => CommentResources.OnDragDelta(args, comment);
            void OnDragSide(object sender_, DragSideDeltaEventArgs args)
                => CommentResources.OnDragSide(args, comment);
            adorner.DragSideDelta += OnDragSide;
            adorner.DragDelta += OnDragDelta;
            layer.Add(adorner);
            e.Handled = true;
        }

        private static void OnDragDelta(DragDeltaEventArgs e, Comment comment)
        {
            // Dragging the whole box moves it by shifting both margins by the drag delta, leaving
            // its size unchanged.
            comment.LeftMargin += e.HorizontalChange;
            comment.TopMargin += e.VerticalChange;
        }

        private static void OnDragSide(DragSideDeltaEventArgs args, Comment comment)
        {
            var dragSide = args.DragSide;
            switch (dragSide)
            {
                case Dock.Right:
                    comment.Width += args.HorizontalChange;
                    break;
                case Dock.Bottom:
                    comment.Height += args.VerticalChange;
                    break;
                // Left and top edges grow opposite to the drag and move the margin with it, so the
                // far edge stays put: dragging left by -10 adds 10 to Width and subtracts 10 from
                // LeftMargin.
                case Dock.Left:
                    comment.Width -= args.HorizontalChange;
                    comment.LeftMargin += args.HorizontalChange;
                    break;
                case Dock.Top:
                    comment.Height -= args.VerticalChange;
                    comment.TopMargin += args.VerticalChange;
                    break;
                default:
                    // Any Dock value other than the four sides is rejected.
                    throw new NotSupportedException();
            }
        }

        private void RootLostFocus(object sender, RoutedEventArgs e)
        {
            var sender_ = (TextBox)sender;
            var layer = AdornerLayer.GetAdornerLayer(sender_);
            var adorner = sender_.Tag as Adorner;
            // The layer can be null when the box is no longer in a tree with an adorner layer, so
            // removal is skipped then.
            if (layer != null)
                layer.Remove(adorner);
            CommentElement.SetIsEdited(sender_, false);
        }

        private void RootKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                var target = (FrameworkElement)sender;
                // Moving focus away raises LostFocus, which removes the adorner and ends editing.
                FocusElement.GetNextFocusedElement(target).Focus();
                e.Handled = true;
            }
        }

        // for proper debugging
        private static int counter;

        private void root_Loaded(object sender, RoutedEventArgs e)
        {
            Debug.WriteLine("comment loaded" + counter++);
            // The drop shadow is added only when the application is not hosted in a browser.
            if (!BrowserInteropHelper.IsBrowserHosted)
            {
                ((TextBox)sender).BitmapEffect = new System.Windows.Media.Effects.DropShadowBitmapEffect
                {
                    Color = Colors.Black
                };
            }
        }
    }
}
