/*
 * Checks that BuildFromXML creates each element as the expected control class, found by its id,
 * including the buttons nested in groups and alerts. Tile, control and alert settings are read
 * from their attributes. Unknown elements and attributes are only reported, and a valuetype
 * comment picks the generic type of the next control.
 */
using System;
using Xunit;

namespace Janus.ExtensionUI.Tests
{
	/// <summary>
	/// Loading a definition, and typed controls.
	/// </summary>
	public class LoadTests
	{
		/// <summary>
		/// Holds one of each control kind; numeric controls without a valuetype comment come out as
		/// their int form, and a plain selectorbutton as the string one.
		/// </summary>
		private const string EVERY_CONTROL =
			"<subheader id='sub' label='Head'/><controlgroup><segmentedslider id='seg'/></controlgroup>"
			+ "<toggle id='tog' navigation='page2'/>"
			+ "<statusandbutton id='sab' navigation='page3'/>"
			+ "<statusandnavigation id='san' navigation='page4'/>"
			+ "<toggleslider id='tsl'/><raiselowerwithtext id='rlt'/><radialgauge id='rg'/>"
			+ "<buttongroup><button id='bg1'/><selectorbutton id='bg2'/></buttongroup>"
			+ "<button id='btn' navigation='page5'/><selectorbutton id='sel'/>"
			+ "<listbutton id='lst' navigation='page6'/><dpad id='dp'/><keypad id='kp'/>"
			+ "<thermostat id='th'/><textentry id='te' obscureinput='#true' numericinputonly='true'/>"
			+ "<textdisplay id='td'/><checkbox id='cb'/>";

		private const string BOTH_ALERTS =
			"<confirmation id='conf' navigation='page7' inputparameters='p1'/>"
			+ "<actionselector id='as' inputparameters='p2'><button id='asb'/></actionselector>";

		[Fact]
		public void EveryElementIsFoundByIdAsItsClassWithItsSettings()
		{
			var driver = new TestDriver();
			string xml = TestDriver.Definition("showinhomepage='#true' showinroompage='true' navigation='page1'",
				EVERY_CONTROL, BOTH_ALERTS);

			EUIDefinition ui = EUIDefinition.BuildFromXML(driver, xml);

			// Buttons inside a buttongroup or an actionselector are found by id like top-level
			// controls.
			var expected = new (string Id, Type Type)[]
			{
				("main", typeof(EUILayout)), ("sub", typeof(EUISubHeader)), ("seg", typeof(EUISegmentedSlider<int>)),
				("tog", typeof(EUIToggle)), ("sab", typeof(EUIStatusAndButton)), ("san", typeof(EUIStatusAndNavigation)),
				("tsl", typeof(EUIToggleSlider<int>)), ("rlt", typeof(EUIRaiseLowerWithText<int>)),
				("rg", typeof(EUIRadialGauge<int>)), ("bg1", typeof(EUIButton)), ("bg2", typeof(EUISelectorButtonString)),
				("btn", typeof(EUIButton)), ("sel", typeof(EUISelectorButtonString)), ("lst", typeof(EUIListButton)),
				("dp", typeof(EUIDPad)), ("kp", typeof(EUIKeypad)), ("th", typeof(EUIThermostat<int>)),
				("te", typeof(EUITextEntry)), ("td", typeof(EUITextDisplay)), ("cb", typeof(EUICheckbox)),
				("conf", typeof(EUIConfirmation)), ("as", typeof(EUIActionSelector)), ("asb", typeof(EUIButton)),
			};
			foreach (var (id, type) in expected)
				Assert.IsType(type, ui[id]);

			Assert.Equal("1.0", ui.Version.Ver);
			Assert.True(ui.Tile.ShowInHomePage);
			Assert.False(ui.Tile.ShowInRoomPage);
			Assert.Equal("page1", ui.Tile.Navigation);
			Assert.True(((EUILayout)ui["main"]).IsDefaultLayout);
			Assert.Equal("page2", ((EUIToggle)ui["tog"]).Navigation);
			Assert.Equal("page3", ((EUIStatusAndButton)ui["sab"]).Navigation);
			Assert.Equal("page4", ((EUIStatusAndNavigation)ui["san"]).Navigation);
			Assert.Equal("page5", ((EUIButton)ui["btn"]).Navigation);
			Assert.Equal("page6", ((EUIListButton)ui["lst"]).Navigation);
			// As with the tile flags, '#true' gives true while plain 'true' gives false.
			Assert.True(((EUITextEntry)ui["te"]).ObscureInput);
			Assert.False(((EUITextEntry)ui["te"]).NumericInputOnly);
			Assert.Equal("page7", ((EUIConfirmation)ui["conf"]).Navigation);
			Assert.Equal("p1", ((EUIConfirmation)ui["conf"]).InputParameters);
			Assert.Equal("p2", ((EUIActionSelector)ui["as"]).InputParameters);
			Assert.Same(ui["asb"], ((EUIActionSelector)ui["as"]).Buttons[0]);
			Assert.Single(ui.Layouts);
			Assert.Equal(2, ui.Alerts.Length);
		}

		[Fact]
		public void UnknownElementsAndAttributesAreOnlyReported()
		{
			// The unknown gadget element and colour attribute appear in the output, while the
			// known navigation attribute on the same toggle is still read.
			string xml = TestDriver.Definition("", "<gadget id='g'/><toggle id='tog' colour='red' navigation='p'/>");
			EUIDefinition ui = null;

			string output = TestDriver.Output(() => ui = EUIDefinition.BuildFromXML(new TestDriver(), xml));

			Assert.Contains("gadget", output);
			Assert.Contains("colour='red'", output);
			Assert.Equal("p", ((EUIToggle)ui["tog"]).Navigation);
		}

		[Fact]
		public void ValueTypeCommentGivesTheTypedControl()
		{
			// A valuetype comment applies only to the element right after it, also inside a
			// buttongroup. So plain stays int and ssel, after the thermostat, stays the string
			// selector.
			string xml = TestDriver.Definition("",
				"<!--@valuetype double--><raiselowerwithtext id='typed'/><raiselowerwithtext id='plain'/>"
				+ "<buttongroup><!--@valuetype float--><selectorbutton id='fsel'/></buttongroup>"
				+ "<!--@valuetype ushort--><thermostat id='th'/><selectorbutton id='ssel'/>");

			EUIDefinition ui = EUIDefinition.BuildFromXML(new TestDriver(), xml);

			Assert.IsType<EUIRaiseLowerWithText<double>>(ui["typed"]);
			Assert.IsType<EUIRaiseLowerWithText<int>>(ui["plain"]);
			Assert.IsType<EUISelectorButton<float>>(ui["fsel"]);
			Assert.IsType<EUIThermostat<ushort>>(ui["th"]);
			Assert.IsType<EUISelectorButtonString>(ui["ssel"]);
		}
	}
}
