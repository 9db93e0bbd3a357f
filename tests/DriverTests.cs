/*
 * Drives a TestDriver through Start and then acts as the host, calling ExecuteCommand and
 * SetPropertyValue. Each test checks the order of the driver's Created and Bound callbacks, and
 * how an attribute is tied to its device property. It also checks what the host's calls return and
 * which lines the following commit prints.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Crestron.RAD.Common.Interfaces.ExtensionDevice;
using Crestron.RAD.DeviceTypes.ExtensionDevice;
using Xunit;

namespace Janus.ExtensionUI.Tests
{
	/// <summary>
	/// A driver started by the host, writing values and handling what the host sends.
	/// </summary>
	public class DriverTests
	{
		private class Option : IPropertyAvailableValue
		{
		}

		private readonly TestDriver _driver = new TestDriver();

		private static string[] Sent(string output)
		{
			// Keeps only the "key = value" lines that Commit prints, after trimming a trailing
			// carriage return, so other logging in the output is ignored.
			return output.Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.Contains(" = ")).ToArray();
		}

		[Fact]
		public void BindToUIReadsTheDefinitionAndCallsTheDriverAroundBind()
		{
			var steps = new List<string>();
			// Created runs before Bind and Bound after it, so the Status property exists only by
			// the second step.
			_driver.Created = ui => steps.Add("created, bound: " + (_driver.GetProperty("Status") != null));
			_driver.Bound = ui =>
			{
				steps.Add("bound: " + (_driver.GetProperty("Status") != null));
				ui.Tile.Status = "Ready";
			};

			string output = _driver.Start(TestDriver.Definition("status='{Status}'", ""));

			Assert.Equal(new[] { "created, bound: False", "bound: True" }, steps);
			// Only Status is sent, with the value that Bound set, so the commit comes after Bound.
			Assert.Equal(new[] { "Status = Ready" }, Sent(output));
		}

		[Fact]
		public void DefinitionParametersSetBeforeBindReachTheProperty()
		{
			var options = new[] { new Option(), new Option() };
			// Limits and options set in Created, before binding, end up on the PropertyDefinition:
			// Level gets min 0, max 10 and step 2, and Mode gets the same options array.
			_driver.Created = ui =>
			{
				((EUIRaiseLowerWithText<int>)ui["lvl"]).Value.SetMinMaxStep(0, 10, 2);
				((EUIToggle)ui["tog"]).Label.SetAvailableOptions(options);
			};

			_driver.Start(TestDriver.Definition("", "<raiselowerwithtext id='lvl' value='{Level}'/><toggle id='tog' label='{Mode}'/>"));

			PropertyDefinition level = _driver.GetProperty("Level").Definition;
			Assert.Equal(new[] { 0.0, 10.0, 2.0 }, new[] { level.Min, level.Max, level.Step });
			Assert.Same(options, _driver.GetProperty("Mode").Definition.AvailableValues);
		}

		[Fact]
		public void AssigningABoundAttributeSetsTheDevicePropertyAndALiteralStays()
		{
			_driver.Start(TestDriver.Definition("status='{Status}' icon='lamp'", ""));
			var status = (PropertyValue<string>)_driver.GetProperty("Status");

			// Status is bound, so writing it sets the device property and reading it returns the
			// device value. The icon is the literal 'lamp', so assigning "fan" leaves it
			// unchanged.
			_driver.Ui.Tile.Status = "Busy";
			_driver.Ui.Tile.Icon = "fan";

			Assert.Equal("Busy", status.Value);
			status.Value = "Idle";
			Assert.Equal("Idle", (string)_driver.Ui.Tile.Status);
			Assert.Equal("lamp", (string)_driver.Ui.Tile.Icon);
		}

		[Fact]
		public void CommandRunsItsHandlerWithSourceAndParametersThenCommits()
		{
			_driver.Start(TestDriver.Definition("status='{Status}'", "<button id='btn' action='command:go'/>"));
			EUIButton button = (EUIButton)_driver.Ui["btn"];
			button.Action.OnCommand += (s, e) =>
			{
				Assert.Same(button, e.Source);
				// The handler sees the command name and the host's parameters, so the commit sends
				// "go a,b".
				_driver.Ui.Tile.Status = e.Command + " " + string.Join(",", e.Parameters);
			};
			IOperationResult result = null;

			string output = TestDriver.Output(() => result = _driver.ExecuteCommand("go", new[] { "a", "b" }));

			Assert.Equal(OperationResultCode.Success, result.Code);
			Assert.Equal(new[] { "Status = go a,b" }, Sent(output));
		}

		[Fact]
		public void HandlersErrorsAreJoinedAndAnUnknownCommandIsAnError()
		{
			// The tile and the button both bind command:go, so one dispatch runs both handlers.
			// Their errors are joined in that order, each one preceded by a newline.
			_driver.Start(TestDriver.Definition("action='command:go'", "<button id='btn' action='command:go'/>"));
			_driver.Ui.Tile.Action.OnCommand += (s, e) => e.ErrorMessages.Add("tile busy");
			((EUIButton)_driver.Ui["btn"]).Action.OnCommand += (s, e) => e.ErrorMessages.Add("button stuck");

			IOperationResult result = _driver.ExecuteCommand("go", new string[0]);

			Assert.Equal(OperationResultCode.Error, result.Code);
			Assert.Equal("\ntile busy\nbutton stuck", result.Message);
			Assert.Equal(OperationResultCode.Error, _driver.ExecuteCommand("stop", new string[0]).Code);
		}

		[Fact]
		public void PropertyValueReachesEveryAttributeBoundToItsKey()
		{
			_driver.Start(TestDriver.Definition("", "<toggle id='tog' value='{Power}'/><checkbox id='cb' value='{Power}'/>"));
			EUIToggle toggle = (EUIToggle)_driver.Ui["tog"];
			var seen = new List<object>();
			// Both attributes bound to Power get the host's value, each with itself as the sender.
			// Only the toggle's handler stores the value, and a single "Power = True" line is
			// sent.
			toggle.Value.OnChanged += (s, e) =>
			{
				seen.Add(s);
				toggle.Value = e.Value;
			};
			((EUICheckbox)_driver.Ui["cb"]).Value.OnChanged += (s, e) => seen.Add(s);
			IOperationResult result = null;

			string output = TestDriver.Output(() => result = _driver.SetPropertyValue("Power", true));

			Assert.Equal(OperationResultCode.Success, result.Code);
			Assert.Equal(new object[] { toggle.Value, ((EUICheckbox)_driver.Ui["cb"]).Value }, seen);
			Assert.Equal(new[] { "Power = True" }, Sent(output));
		}

		[Fact]
		public void RefusedUnknownAndMistypedPropertyValues()
		{
			_driver.Start(TestDriver.Definition("", "<raiselowerwithtext id='lvl' value='{Level}'/>"));
			var level = (EUIRaiseLowerWithText<int>)_driver.Ui["lvl"];
			int calls = 0;
			level.Value.OnChanged += (s, e) =>
			{
				calls++;
				if (e.Value > 10) e.ErrorMessages.Add("too high");
			};

			// 11 is refused by the handler's error. Volume names no property. A double for the int
			// Level property is reported in the output but answered with Success, and it never
			// reaches the handler, so calls stays 1.
			IOperationResult refused = _driver.SetPropertyValue("Level", 11);
			IOperationResult unknown = _driver.SetPropertyValue("Volume", 1);
			IOperationResult mistyped = null;
			string output = TestDriver.Output(() => mistyped = _driver.SetPropertyValue("Level", 1.5));

			Assert.Equal(OperationResultCode.Error, refused.Code);
			Assert.Equal("\ntoo high", refused.Message);
			Assert.Equal(OperationResultCode.Error, unknown.Code);
			Assert.Contains("is not type System.Double", output);
			Assert.Equal(OperationResultCode.Success, mistyped.Code);
			Assert.Equal(1, calls);
		}
	}
}
