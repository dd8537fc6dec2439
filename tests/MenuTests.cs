/*
 * Checks the menu scenes through Program: each test loads a scene by build index, feeds at most
 * one command line, then reads Program.scene, Application.quitRequested, GUI.drawn or an object's
 * position. A button picked by a click is acted on within that same Run, because Frame applies any
 * requested level load before Run returns.
 */
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
    [Theory]
    [InlineData("0", 400, 250, "1")]
    [InlineData("0", 400, 280, "2")]
    [InlineData("0", 400, 325, "3")]
    [InlineData("0", 400, 300, "0")]
    [InlineData("1", 400, 370, "0")]
    [InlineData("3", 400, 370, "0")]
    [InlineData("2", 400, 270, "4")]
    [InlineData("2", 400, 300, "5")]
    [InlineData("2", 400, 370, "0")]
    [InlineData("4", 400, 250, "6")]
    [InlineData("4", 400, 370, "2")]
    [InlineData("5", 400, 370, "2")]
    [InlineData("6", 400, 580, "4")]
    public void ButtonOpensItsScene(string scene, int x, int y, string opened)
    {
        Program.Load(scene);
        // OnGUI sees the click on this frame, and any LoadLevel it requests is carried out at the
        // end of the frame, so Program.scene already names the new scene.
        Program.Run("click " + x + " " + y);
        Assert.Equal(opened, Program.scene);
    }

    [Fact]
    public void ExitButtonQuits()
    {
        Program.Load("0");
        Program.Run("click 400 370");
        Assert.True(Application.quitRequested);
    }

    [Theory]
    [InlineData("1")]
    [InlineData("3")]
    public void NoticeIsDrawn(string scene)
    {
        Program.Load(scene);
        Assert.Contains("Label (320, 230, 160, 40) This feature is still in\ndevelopment.", GUI.drawn);
    }

    [Fact]
    public void PreviousCarMovesTheCarCentre()
    {
        Program.Load("6");
        Program.Run("click 70 580");
        Assert.Equal(new Vector3(0, 0, 9), GameObject.Find("CarCenter").transform.position);
    }
}
