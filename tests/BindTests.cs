/*
 * Checks what Bind does with a definition built by BuildFromXML. A braced attribute such as
 * {Power} becomes a device property shared by every control that names it, and other attributes
 * are read as literals. An action of the form command:name is registered so that DispatchCommand
 * reaches the control. Malformed or conflicting bindings are reported and left unbound.
 */
using Crestron.RAD.Common.Interfaces.ExtensionDevice;
using Crestron.RAD.DeviceTypes.ExtensionDevice;
using Xunit;

namespace Janus.ExtensionUI.Tests
{
	/// <summary>
	/// Bind turns attributes into device properties or literals, and actions into commands.
	/// </summary>
	public class BindTests
	{
		[Fact]
		public void BindSharesPropertiesParsesLiteralsAndRegistersCommands()
		{
			var driver = new TestDriver();
			// The # prefix decides how a boolean literal is read: '#true' gives Enabled true,
			// while plain 'true' leaves Visible false. The valuetype comment makes rlt a double
			// control, so '2.5' parses.
			EUIDefinition ui = EUIDefinition.BuildFromXML(driver, TestDriver.Definition("status='{Status}'",
				"<toggle id='tog' value='{Power}' label='Lamp'/>"
				+ "<checkbox id='cb' value='{Power}' enabled='#true' visible='true'/>"
				+ "<!--@valuetype double--><raiselowerwithtext id='rlt' value='2.5'/>"
				+ "<button id='btn' action='command:go'/>"));
			EUIToggle toggle = (EUIToggle)ui["tog"];
			EUICheckbox checkbox = (EUICheckbox)ui["cb"];

			ui.Bind();

			// The toggle and the checkbox share {Power}, so writing one shows in the other and in
			// the device property.
			toggle.Value = true;
			Assert.True(checkbox.Value);
			Assert.True(((PropertyValue<bool>)driver.GetProperty("Power")).Value);
			Assert.IsType<PropertyValue<string>>(driver.GetProperty("Status"));
			Assert.Equal("Lamp", (string)toggle.Label);
			Assert.True(checkbox.Enabled);
			Assert.False(checkbox.Visible);
			Assert.Equal(2.5, (double)((EUIRaiseLowerWithText<double>)ui["rlt"]).Value);
			EUIButton pressed = null;
			((EUIButton)ui["btn"]).Action.OnCommand += (s, e) => pressed = e.Source;
			Assert.Equal(OperationResultCode.Success, ui.DispatchCommand("go", new string[0]).Code);
			Assert.Same(ui["btn"], pressed);
		}

		[Fact]
		public void BadActionsAndPropertiesAreReportedAndLeftUnbound()
		{
			var driver = new TestDriver();
			EUIDefinition ui = EUIDefinition.BuildFromXML(driver, TestDriver.Definition("",
				"<button id='btn' action='go'/><toggle id='tog' label='{Broken' value='{Name}'/>"
				+ "<textdisplay id='td' title='{Name}'/>"));
			EUITextDisplay display = (EUITextDisplay)ui["td"];

			// action='go' lacks the command: prefix, '{Broken' has no closing brace, and {Name} is
			// first bound as a boolean by the toggle, so the display's string title cannot share
			// it.
			string output = TestDriver.Output(ui.Bind);

			Assert.Contains("Invalid command: go", output);
			Assert.Null(ui.DispatchCommand("go", new string[0]));
			Assert.Contains("badly formed property name: {Broken", output);
			Assert.Null(driver.GetProperty("Broken"));
			Assert.Contains("property {Name} already defined as different type", output);
			// The unbound title keeps its literal text, and assigning to it leaves "{Name}".
			display.Title = "Hello";
			Assert.Equal("{Name}", (string)display.Title);
			Assert.IsType<PropertyValue<bool>>(driver.GetProperty("Name"));
		}
	}
}
