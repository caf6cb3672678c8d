// Stand-in for the Silverlight runtime, the browser plug-in that hosts the application. It holds
// only the members that the program, its XAML and the example call; nothing is drawn and there is
// no layout. Start does the plug-in's part of starting an application.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Threading;
using System.Xml.Linq;

namespace System.Windows
{
    public delegate void StartupEventHandler(object sender, StartupEventArgs e);

    public class StartupEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public Exception ExceptionObject { get; internal set; }

        public bool Handled { get; set; }
    }

    public class Application
    {
        private static readonly XName XamlName = XName.Get("Name", "http://schemas.microsoft.com/winfx/2006/xaml");

        public event StartupEventHandler Startup;

        public event EventHandler Exit;

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public FrameworkElement RootVisual { get; set; }

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string name = Path.GetFileName(resourceLocator.OriginalString);
            using (Stream stream = component.GetType().Assembly.GetManifestResourceStream(name))
            {
                LoadElement(component, XElement.Load(stream), component);
            }
        }

        // The plug-in's part of starting the application.
        public void Start()
        {
            try
            {
                this.Startup?.Invoke(this, new StartupEventArgs());
            }
            catch (Exception exception)
            {
                ApplicationUnhandledExceptionEventArgs args = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = exception };
                this.UnhandledException?.Invoke(this, args);
                if (!args.Handled)
                {
                    throw;
                }
            }
            Deployment.Current.Dispatcher.RunQueued();
        }

        private static void LoadElement(object component, XElement element, object target)
        {
            foreach (XAttribute attribute in element.Attributes())
            {
                EventInfo handler = target.GetType().GetEvent(attribute.Name.LocalName);
                if (attribute.Name == XamlName)
                {
                    ((FrameworkElement)component).Names[attribute.Value] = target;
                }
                else if (handler != null)
                {
                    handler.AddEventHandler(target, Delegate.CreateDelegate(handler.EventHandlerType, component, attribute.Value));
                }
                else if (attribute.Value == "{Binding}")
                {
                    FieldInfo property = target.GetType().GetField(attribute.Name.LocalName + "Property");
                    ((FrameworkElement)target).SetBinding((DependencyProperty)property.GetValue(null), new Binding());
                }
            }
            // A property element such as Application.Resources is passed over.
            foreach (XElement childElement in element.Elements().Where(e => !e.Name.LocalName.Contains('.')))
            {
                Type type = typeof(Application).Assembly.GetTypes().Single(t => t.Name == childElement.Name.LocalName);
                FrameworkElement child = (FrameworkElement)Activator.CreateInstance(type);
                child.Parent = (FrameworkElement)target;
                if (target is Panel)
                {
                    ((Panel)target).Children.Add(child);
                }
                else
                {
                    ((UserControl)target).Content = child;
                }
                LoadElement(component, childElement, child);
            }
        }
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new Deployment();

        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }

    public class DependencyProperty
    {
    }

    public class FrameworkElement
    {
        internal readonly Dictionary<string, object> Names = new Dictionary<string, object>();

        private readonly Dictionary<DependencyProperty, object> values = new Dictionary<DependencyProperty, object>();

        private object dataContext;

        public FrameworkElement Parent { get; internal set; }

        public object DataContext
        {
            get { return this.dataContext ?? this.Parent?.DataContext; }
            set { this.dataContext = value; }
        }

        public object FindName(string name)
        {
            return this.Names.GetValueOrDefault(name);
        }

        public void SetBinding(DependencyProperty property, Binding binding)
        {
            this.values[property] = binding;
        }

        // A bound property takes its value from the data context when it is first read.
        public object GetValue(DependencyProperty property)
        {
            object value = this.values.GetValueOrDefault(property);
            Binding binding = value as Binding;
            if (binding != null)
            {
                object source = this.DataContext;
                value = binding.Path == null ? source : source.GetType().GetProperty(binding.Path).GetValue(source);
                if (binding.Converter != null)
                {
                    value = binding.Converter.Convert(value, typeof(object), binding.ConverterParameter, CultureInfo.CurrentCulture);
                }
                // The bound result replaces the Binding, so a later DataContext change is not
                // seen; in Silverlight a binding keeps tracking its source.
                this.values[property] = value;
            }
            return value;
        }
    }
}

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        private readonly Queue<Action> queue = new Queue<Action>();

        /// <summary>
        /// Only queues the action, which runs when Start calls RunQueued after Startup;
        /// Silverlight's BeginInvoke returns a DispatcherOperation and runs the action later on the
        /// UI thread.
        /// </summary>
        public void BeginInvoke(Action action)
        {
            this.queue.Enqueue(action);
        }

        internal void RunQueued()
        {
            while (this.queue.Count > 0)
            {
                this.queue.Dequeue()();
            }
        }
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    // The hosting page's script engine: a script handed to Eval is written to standard error.
    public class HtmlWindow
    {
        public object Eval(string code)
        {
            Console.Error.WriteLine(code);
            // Always null in this stub, whereas Silverlight's Eval returns the script's result.
            return null;
        }
    }
}

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
        public static readonly DependencyProperty ForegroundProperty = new DependencyProperty();

        public static readonly DependencyProperty BackgroundProperty = new DependencyProperty();

        /// <summary>
        /// Getter only in this stub; Silverlight's Control.Foreground also has a setter.
        /// </summary>
        public Brush Foreground
        {
            get { return (Brush)this.GetValue(ForegroundProperty); }
        }

        public Brush Background
        {
            get { return (Brush)this.GetValue(BackgroundProperty); }
        }
    }

    public class UserControl : Control
    {
        public FrameworkElement Content { get; set; }
    }

    public class Panel : FrameworkElement
    {
        public List<FrameworkElement> Children { get; } = new List<FrameworkElement>();
    }

    public class Grid : Panel
    {
    }
}

namespace System.Windows.Data
{
    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);

        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }

    public class Binding
    {
        internal readonly string Path;

        public Binding()
        {
        }

        public Binding(string path)
        {
            this.Path = path;
        }

        public IValueConverter Converter { get; set; }

        public object ConverterParameter { get; set; }
    }
}

namespace System.Windows.Media
{
    public struct Color
    {
        public byte A { get; private set; }

        public byte R { get; private set; }

        public byte G { get; private set; }

        public byte B { get; private set; }

        public static Color FromArgb(byte a, byte r, byte g, byte b)
        {
            return new Color { A = a, R = r, G = g, B = b };
        }

        public override string ToString()
        {
            return $"#{this.A:X2}{this.R:X2}{this.G:X2}{this.B:X2}";
        }
    }

    public class Brush
    {
    }

    public class GradientStop
    {
        public Color Color { get; set; }

        public double Offset { get; set; }
    }

    public class GradientStopCollection : List<GradientStop>
    {
    }

    public class LinearGradientBrush : Brush
    {
        /// <summary>
        /// angle is ignored in this stub; Silverlight uses it to set the gradient's direction.
        /// </summary>
        public LinearGradientBrush(GradientStopCollection gradientStopCollection, double angle)
        {
            this.GradientStops = gradientStopCollection;
        }

        public GradientStopCollection GradientStops { get; private set; }
    }
}
