// Stand-in for CodeSmith.Engine, the engine of the CodeSmith host program that loads and renders templates.
// It holds only what Txt.cst.cs uses, written from those calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;

namespace CodeSmith.Engine
{
    /// <summary>
    /// Renders a template by clearing its control list, letting the subclass fill it in
    /// CreateChildControls, then rendering each control in list order; the constructor calls the
    /// subclass's SetPropertyDefaults, which can set properties from strings through
    /// ParseDefaultValue.
    /// </summary>
    public abstract class CodeTemplate : INotifyPropertyChanged
    {
        private List<Control> _controls = new List<Control>();

        public event PropertyChangedEventHandler PropertyChanged;

        protected CodeTemplate()
        {
            SetPropertyDefaults();
        }

        public abstract ICodeTemplateInfo CodeTemplateInfo
        {
            get;
        }

        public List<Control> Controls
        {
            get { return _controls; }
        }

        protected abstract void CreateChildControls();

        protected abstract void SetPropertyDefaults();

        protected void ParseDefaultValue(PropertyInfo property, string value)
        {
            TypeConverter converter = TypeDescriptor.GetConverter(property.PropertyType);
            property.SetValue(this, converter.ConvertFromInvariantString(value));
        }

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public void Render(TextWriter writer)
        {
            Controls.Clear();
            CreateChildControls();
            foreach (Control control in Controls)
            {
                control.Render(writer);
            }
        }
    }

    public interface ICodeTemplateInfo
    {
    }

    public enum CodeTemplateOutputType
    {
        None
    }

    public delegate void RenderMethod(TextWriter writer, Control control);

    public abstract class Control
    {
        public abstract void Render(TextWriter writer);
    }

    public class DelegateControl : Control
    {
        private RenderMethod _renderMethod;

        public RenderMethod RenderMethod
        {
            get { return _renderMethod; }
            set { _renderMethod = value; }
        }

        public override void Render(TextWriter writer)
        {
            _renderMethod(writer, this);
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class OptionalAttribute : Attribute
    {
    }
}
