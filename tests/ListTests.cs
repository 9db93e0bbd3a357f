/*
 * Binds a list button to {Albums} with Album as its member type, then checks that the library
 * keeps the device's ObjectList in step with the driver's objects. It covers adding, removing,
 * clearing and NotifyChanged, and a value set by the host on one object by its id.
 */
using System.Collections.Generic;
using Crestron.RAD.Common.Interfaces.ExtensionDevice;
using Crestron.RAD.DeviceTypes.ExtensionDevice;
using Xunit;

namespace Janus.ExtensionUI.Tests
{
	public class Track : EUIObject
	{
		public string Title;
		public int Length;
	}

	/// <summary>
	/// Album nests a list of Track, a single Track and a list of its own type, covering lists,
	/// objects and self-reference as members.
	/// </summary>
	public class Album : EUIObject
	{
		public string Name;
		public int Year;
		public List<Track> Tracks = new List<Track>();
		public Track Single = new Track();
		public List<Album> Reissues;
	}

	/// <summary>
	/// Lists kept by the driver, and list object values from the host.
	/// </summary>
	public class ListTests
	{
		private readonly TestDriver _driver = new TestDriver();
		private readonly EUIAttributeList _albums;

		public ListTests()
		{
			// The member type is set in Created, before Bind, so the list knows the Album fields
			// when it is bound.
			_driver.Created = ui => ((EUIListButton)ui["albums"]).Source.SetMemberType(typeof(Album));
			_driver.Start(TestDriver.Definition("", "<listbutton id='albums' source='{Albums}'/>"));
			_albums = ((EUIListButton)_driver.Ui["albums"]).Source;
		}

		private ObjectList DeviceList
		{
			get { return (ObjectList)_driver.GetProperty("Albums"); }
		}

		[Fact]
		public void AddRemoveAndClearKeepTheDeviceListAlike()
		{
			var first = new Album { Name = "First", Year = 1990, Enabled = true };
			first.Tracks.Add(new Track { Title = "Intro", Length = 3 });
			first.Single.Title = "Hit";
			var second = new Album { Name = "Second" };
			var third = new Album { Name = "Third", Enabled = true };

			_albums.AddObject(first);
			_albums.AddObjects(new List<Album> { second, third });

			Assert.Equal(new[] { first.CrestronValue, second.CrestronValue, third.CrestronValue }, DeviceList.Objects);
			Assert.True(first.CrestronValue.Enabled);
			// Enabled was not set on second, so its device object is disabled.
			Assert.False(second.CrestronValue.Enabled);
			Assert.Equal(1990, first.CrestronValue.GetValue<int>("Year").Value);
			// Nested members are written into the list's text: Tracks as a list of objects and
			// Single as one object, with the unset Length shown as 0.
			Assert.Contains("Tracks=[#", DeviceList.ToString());
			Assert.Contains("{Title=Intro, Length=3}", DeviceList.ToString());
			Assert.Contains("Single=#", DeviceList.ToString());
			Assert.Contains("{Title=Hit, Length=0}", DeviceList.ToString());

			_albums.RemoveObject(second);
			Assert.Equal(new[] { first.CrestronValue, third.CrestronValue }, DeviceList.Objects);

			_albums.Clear();
			Assert.Empty(DeviceList.Objects);
		}

		[Fact]
		public void AnObjectMayHoldItsOwnTypeAndLeaveObjectsUnset()
		{
			var reissue = new Album { Name = "Remaster", Single = null };
			_albums.AddObject(new Album { Name = "Original", Reissues = new List<Album> { reissue } });

			// A null object field stays null, while the unset Reissues list shows as an empty
			// list.
			Assert.Contains("{Name=Remaster, Year=0, Tracks=[], Single=null, Reissues=[]}]}", DeviceList.ToString());
		}

		[Fact]
		public void NotifyChangedSendsTheNamedFieldsOrAll()
		{
			var album = new Album { Name = "Old", Year = 1 };
			// NotifyChanged before the album is added does no harm, and adding it copies Old and
			// 1.
			album.NotifyChanged();
			_albums.AddObject(album);
			album.Name = "New";
			album.Year = 2;

			// With a field name only Name is pushed, and Year keeps 1 until a NotifyChanged with
			// no name sends every field.
			album.NotifyChanged("Name");
			Assert.Equal("New", album.CrestronValue.GetValue<string>("Name").Value);
			Assert.Equal(1, album.CrestronValue.GetValue<int>("Year").Value);

			album.NotifyChanged();
			Assert.Equal(2, album.CrestronValue.GetValue<int>("Year").Value);
		}

		[Fact]
		public void HostValueSetsTheFieldOfTheObjectInTheList()
		{
			var album = new Album { Name = "Old" };
			_albums.AddObject(album);
			string id = album.CrestronValue.Id;
			IOperationResult result = null;

			// The host's value reaches the album's field and its device object, and the commit
			// sends the list with the new name.
			string sent = TestDriver.Output(() => result = _driver.SetPropertyValue(id, "Name", "New"));

			Assert.Equal(OperationResultCode.Success, result.Code);
			Assert.Equal("New", album.Name);
			Assert.Equal("New", album.CrestronValue.GetValue<string>("Name").Value);
			Assert.Contains("Albums = [#" + id + "{Name=New", sent);
			// An unknown object id, an unknown field and an int for a string field each give
			// Error.
			Assert.Equal(OperationResultCode.Error, _driver.SetPropertyValue("none", "Name", "New").Code);
			Assert.Equal(OperationResultCode.Error, _driver.SetPropertyValue(id, "Label", "New").Code);
			Assert.Equal(OperationResultCode.Error, _driver.SetPropertyValue(id, "Name", 5).Code);
		}
	}
}
