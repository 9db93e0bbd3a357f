/*
 * Model for a directional pad holding five actions, one each for up, down, left, right and centre.
 * Each is created with the pad and exposed through a getter only, so the same five instances stay
 * in place for the pad's life.
 */
namespace Janus.ExtensionUI
{
    // ------------ Model --------------

    public class EUIDPad : EUIEnabledControl
    {
        protected EUIAction<EUIDPad> _buttonpadup = new EUIAction<EUIDPad>();
        public EUIAction<EUIDPad> ButtonPadUp
        {
            get { return _buttonpadup; }
        }
        
        protected EUIAction<EUIDPad> _buttonpaddown = new EUIAction<EUIDPad>();
        public EUIAction<EUIDPad> ButtonPadDown
        {
            get { return _buttonpaddown; }
        }
        
        protected EUIAction<EUIDPad> _buttonpadleft = new EUIAction<EUIDPad>();
        public EUIAction<EUIDPad> ButtonPadLeft
        {
            get { return _buttonpadleft; }
        }
        
        protected EUIAction<EUIDPad> _buttonpadright = new EUIAction<EUIDPad>();
        public EUIAction<EUIDPad> ButtonPadRight
        {
            get { return _buttonpadright; }
        }
        
        protected EUIAction<EUIDPad> _buttonpadcenter = new EUIAction<EUIDPad>();
        public EUIAction<EUIDPad> ButtonPadCenter
        {
            get { return _buttonpadcenter; }
        }
    }
}
