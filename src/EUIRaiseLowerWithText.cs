/*
 * Model for a raise/lower control with a text label, a value of type T and a format string for
 * that value. T is limited to value types implementing the comparison, conversion and formatting
 * interfaces, which the built-in numeric types do.
 */
using System;

namespace Janus.ExtensionUI
{
    // ------------ Model --------------

    public class EUIRaiseLowerWithText<T> : EUIEnabledControl
        where T : struct, IComparable, IComparable<T>, IConvertible, IEquatable<T>, IFormattable // generic bounds
    {
        protected EUIAttributeString _label = new EUIAttributeString();
        public EUIAttributeString Label
        {
            get { return _label; }
            set { _label.setValue(value); }
        }
        
        protected EUIAttribute<T> _value = new EUIAttribute<T>();
        public EUIAttribute<T> Value
        { 
            get { return _value; }
            set { _value.setValue(value); }
        }
        
        protected EUIAttributeString _valueformat = new EUIAttributeString();
        public EUIAttributeString ValueFormat
        { 
            get { return _valueformat; }
            set { _valueformat.setValue(value); }
        }
    }
}
