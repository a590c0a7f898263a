/*
 * Checks that Lang labels show their table text, and that the capture command writes a screen
 * image at most once per 0.2 seconds. Images land in the test's own data folder.
 */
using System;
using System.Buffers.Binary;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LabelAndCaptureTests : SceneTest
{
	[Fact]
	public void LabelsShowTheirTableTextAndSharedStringsLoadOnce()
	{
		Start();
		Assert.Equal("Main Menu", scene.labels[0].text);
		Assert.Equal("Enter Your Name", scene.labels[1].text);
		Assert.Equal("Loading...", Lang.strLoading);
		Assert.Equal("Upload complete", Lang.strUploadComplete);

		// A Lang component created later must not reload the shared strings, so the changed value
		// survives. An unknown locID shows the id itself.
		Lang.strUploadComplete = "kept";
		GameObject label = new GameObject("Late");
		Text text = label.AddComponent<Text>();
		label.AddComponent<Lang>().locID = "no_such_id";
		Engine.Frame();
		Assert.Equal("no_such_id", text.text);
		Assert.Equal("kept", Lang.strUploadComplete);
	}

	[Fact]
	public void CKeyWritesAScreenPngAtMostOnceIn02Seconds()
	{
		Start();
		Engine.Run(1);
		Run("capture");
		string[] files = Directory.GetFiles(dataPath, "*.png");
		Assert.Single(files);
		byte[] png = File.ReadAllBytes(files[0]);
		// Compares the first eight bytes with a fixed header, then reads width and height as
		// big-endian ints at offsets 16 and 20.
		Assert.Equal(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, png[..8]);
		Assert.Equal(Screen.width, BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)));
		Assert.Equal(Screen.height, BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20)));

		// A capture only 0.1 seconds later is dropped; one 0.3 seconds after the first writes a
		// second file.
		Engine.Run(0.1f);
		Run("capture");
		Assert.Single(Directory.GetFiles(dataPath, "*.png"));
		Engine.Run(0.2f);
		Run("capture");
		Assert.Equal(2, Directory.GetFiles(dataPath, "*.png").Length);
	}
}
