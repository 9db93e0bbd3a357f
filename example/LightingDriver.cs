using Janus.ExtensionUI;

namespace Example
{
	/// <summary>
	/// One lighting zone, shown in the zones list.
	/// </summary>
	public class Zone : EUIObject
	{
		public string Name;
		public double Level;
	}

	/// <summary>
	/// A small lighting driver: a power toggle, a dimmer level, an evening scene and a list of
	/// zones.
	/// </summary>
	public class LightingDriver : EUIExtensionDevice
	{
		private const double MAX_LEVEL = 100;

		private EUIToggle _power;
		private EUIRaiseLowerWithText<double> _level;

		/// <summary>
		/// Called by the host once DriverPath is set.
		/// </summary>
		public void Start()
		{
			BindToUI();
		}

		protected override void OnUICreated(EUIDefinition ui)
		{
			((EUIRaiseLowerWithText<double>)ui["level"]).Value.SetMinMax(0, MAX_LEVEL);
			((EUIListButton)ui["zones"]).Source.SetMemberType(typeof(Zone));
		}

		protected override void OnUIBound(EUIDefinition ui)
		{
			_power = (EUIToggle)ui["power"];
			_level = (EUIRaiseLowerWithText<double>)ui["level"];

			ui.Tile.Action.OnCommand += (s, e) => setLights(true, MAX_LEVEL, "All on");
			((EUIButton)ui["scene"]).Action.OnCommand += (s, e) => setLights(true, 30, "Scene " + string.Join(" ", e.Parameters));
			((EUIConfirmation)ui["confirmOff"]).ProceedAction.OnCommand += (s, e) => setLights(false, 0, "Off");

			_power.Value.OnChanged += (s, e) =>
			{
				_power.Value = e.Value;
				UI.Tile.Status = e.Value ? "On" : "Off";
			};
			_level.Value.OnChanged += (s, e) =>
			{
				if (e.Value < 0 || e.Value > MAX_LEVEL)
					e.ErrorMessages.Add("Level " + e.Value + " is outside 0 to " + MAX_LEVEL);
				else
					_level.Value = e.Value;
			};

			((EUIListButton)ui["zones"]).Source.AddObjects(new[]
			{
				new Zone { Name = "Kitchen", Enabled = true },
				new Zone { Name = "Hall", Enabled = true },
				new Zone { Name = "Porch" },
			});
			setLights(false, 0, "Off");
		}

		private void setLights(bool on, double level, string status)
		{
			_power.Value = on;
			_level.Value = level;
			UI.Tile.Status = status;
		}
	}
}
