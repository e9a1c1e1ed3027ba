/*
 * Tests each spa tool by building only the named objects its script uses and letting one frame
 * pass so the scripts start. Touch then drags the tool through points, each held for a number of
 * frames. The constructor adds the star particles, sound sources and arrow sprites that every test
 * shares. Tool and CarouselButton put tools and carousel buttons at fixed spots. Results are read
 * from GameManager.Instance flags, active states, sprite alpha and printed lines. Because the base
 * class clears GameManager's instance, each test starts with fresh flags.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The spa's tools (jobs 9 to 18), each dragged over its spots as a finger would.</summary>
public class ToolTests : Scene
{
	public ToolTests()
	{
		// This runs after the base constructor has reset the engine, so these shared objects exist
		// at the start of every test.
		Make("Stars", typeof(ParticleSystem));
		foreach (string sound in new[] { "btnSound", "starSound", "tissueSound", "pluckSound", "hairPluckSound", "wireCutterSound", "lipBalmSound", "pimpeRemoveSound" })
		{
			Make(sound, typeof(AudioSource));
		}
		for (int i = 1; i <= 11; i++)
		{
			Make("arrow" + i, typeof(tk2dSprite));
		}
	}

	static GameObject Tool(string name, Type script)
	{
		// Every tool starts at (0, -2.3).
		return Make(name, 0, -2.3f, typeof(tk2dSprite), typeof(tk2dSpriteAnimator), script);
	}

	static GameObject CarouselButton(string name, float x, Type script)
	{
		// Carousel buttons sit on the row y -3 and, unlike tools, carry a BoxCollider.
		return Make(name, x, -3, typeof(tk2dSprite), typeof(BoxCollider), script);
	}

	[Fact]
	public void ToolCarousel()
	{
		// ParentTool's x is the value that the carousel moves.
		GameObject tools = Make("ParentTool");
		GameObject next = CarouselButton("Next", 2, typeof(MoveTool));
		GameObject back = CarouselButton("back", -2, typeof(MoveTool));
		Engine.Frame();
		// At the start, back does nothing: x stays 0 and back is dimmed to alpha 0.5.
		Touch(back);
		Engine.Run(1.1f);
		Assert.Equal(0, tools.transform.position.x);
		Assert.Equal(0.5f, back.GetComponent<tk2dSprite>().color.a);
		for (int step = 1; step <= 5; step++)
		{
			// Two taps per step still move only 4.5, so a tap during a move is ignored. Step 1
			// gives -4.5 and step 4 gives -18, and step 5 stays at -18 because of the Min with 4.
			Touch(next);
			Touch(next);
			Engine.Run(1.1f);
			Assert.Equal(-4.5f * Math.Min(step, 4), tools.transform.position.x, 3);
		}
		// At the far end Next dims and back is bright again.
		Assert.Equal(0.5f, next.GetComponent<tk2dSprite>().color.a);
		Assert.Equal(1, back.GetComponent<tk2dSprite>().color.a);
		Touch(back);
		Engine.Run(1.1f);
		// One back tap moves from -18 to -13.5, and Next lights up again.
		Assert.Equal(-13.5f, tools.transform.position.x, 3);
		Assert.Equal(1, next.GetComponent<tk2dSprite>().color.a);

		// Clearing stopIt3 lets the Next button pulse, so after one second its scale is above
		// 1.05.
		GameManager.Instance.stopIt3 = false;
		Engine.Run(1);
		Assert.True(next.transform.localScale.x > 1.05f);

		UnityEngine.Object.Destroy(next);
		UnityEngine.Object.Destroy(back);
		// The frame lets both destroyed buttons go before the MoveToolBack pair replaces them.
		Engine.Frame();
		tools.transform.position = new Vector3(-18, 0, 0);
		next = CarouselButton("Next", 2, typeof(MoveToolBack));
		back = CarouselButton("back", -2, typeof(MoveToolBack));
		Engine.Frame();
		// In this variant Next moves right from -18 to -13.5, and back returns to -18. Each move
		// is given 2.1 s.
		Touch(next);
		Engine.Run(2.1f);
		Assert.Equal(-13.5f, tools.transform.position.x, 3);
		Touch(back);
		Engine.Run(2.1f);
		Assert.Equal(-18, tools.transform.position.x, 3);
	}

	(GameObject tissue, GameObject box) TissueScene()
	{
		// These are the spots that the tissue wipes; their alpha falls below zero once wiped.
		foreach (string spot in new[] { "LipsStick1", "LipsStick2", "FaceDust1", "FaceDust2", "FaceDust3", "FaceDust4" })
		{
			Make(spot, typeof(tk2dSprite));
		}
		GameObject tissue = Make("Tissue", -1.2f, -2.7f, typeof(tk2dSprite), typeof(DragTissue));
		// Tissue and box share a spot, and the tissue stays hidden until the box is touched.
		GameObject box = Make("TissueBox", -1.2f, -2.7f, typeof(tk2dSprite), typeof(BoxCollider), typeof(ActiveTissue));
		Engine.Frame();
		return (tissue, box);
	}

	[Fact]
	public void Tissue()
	{
		(GameObject tissue, GameObject box) = TissueScene();
		Assert.False(tissue.activeSelf);
		Touch(box);
		Assert.True(tissue.activeSelf);
		// The six points are each held 55 frames, which is enough to clear every spot and finish
		// the job.
		Touch(tissue, (0.6f, -0.35f, 55), (-0.3f, 0.4f, 55), (-1, -1.2f, 55), (-1.6f, 0.1f, 55), (1.45f, -0.4f, 55), (1.9f, 0.9f, 55));
		Assert.True(GameManager.Instance.tissueDone);
		Assert.False(tissue.activeSelf);
		Assert.True(Alpha("LipsStick1") < 0 && Alpha("LipsStick2") < 0 && Alpha("FaceDust1") < 0 && Alpha("FaceDust4") < 0);
	}

	[Fact]
	public void TissueHalfDoneIsOfferedAgain()
	{
		(GameObject tissue, GameObject box) = TissueScene();
		Touch(box);
		// With only one spot wiped, the job stays undone but the tissue still hides.
		Touch(tissue, (0.6f, -0.35f, 55));
		Assert.False(GameManager.Instance.tissueDone || tissue.activeSelf);
		Engine.Run(1);
		// After a second the box pulses again, and touching it offers the tissue once more.
		Assert.True(box.transform.localScale.x > 1.05f);
		Touch(box);
		Assert.True(tissue.activeSelf);
	}

	[Fact]
	public void TeethCutter()
	{
		GameObject right = Make("rightTeeth");
		GameObject left = Make("leftteeth");
		GameObject cutter = Tool("teethCutter", typeof(DragTeethCutter));
		Engine.Frame();
		// Passing the cutter over the right point and then the left one removes both teeth; the
		// extra frame lets that show.
		Touch(cutter, (0.4f, -0.75f, 20), (-0.75f, -0.7f, 20));
		Engine.Frame();
		Assert.False(right.activeSelf || left.activeSelf);
		Assert.True(GameManager.Instance.teethCutterToolDone);
	}

	[Fact]
	public void Brush()
	{
		GameObject newTeeth = Make("NewTeeth");
		GameObject teeth = Make("teeth");
		GameObject brush = Tool("toothBrush", typeof(DragBrush));
		Make("dirtness", typeof(tk2dSprite));
		Engine.Frame();
		Assert.False(newTeeth.activeSelf);
		// Holding the brush still at the origin for 115 frames finishes the cleaning.
		Touch(brush, (0, 0, 115));
		Assert.True(GameManager.Instance.brushDone && newTeeth.activeSelf && !teeth.activeSelf);
		Assert.True(Alpha("dirtness") < 0);
	}

	[Fact]
	public void NewTeeth()
	{
		GameObject right = Make("NewRightTeeth");
		GameObject left = Make("NewLeftTeeth");
		GameObject teeth = Tool("NewTeeth", typeof(DragNewTeeth));
		Engine.Frame();
		Assert.False(right.activeSelf || left.activeSelf);
		// The new teeth go in only after each side has been visited.
		Touch(teeth, (0.6f, -0.8f, 20), (-0.5f, -0.7f, 20));
		Assert.True(right.activeSelf && left.activeSelf && GameManager.Instance.newTeethDone);
	}

	/// <summary>
	/// The new teeth stay out until the teeth are cut and the carousel has moved and settled. They
	/// are still out right after the Next tap, and in after one second of running.
	/// </summary>
	[Fact]
	public void NewTeethWaitForTheCutterAndTheCarousel()
	{
		Make("rightTeeth");
		Make("leftteeth");
		GameObject right = Make("NewRightTeeth");
		Make("NewLeftTeeth");
		Make("ParentTool");
		GameObject next = CarouselButton("Next", 2, typeof(MoveTool));
		CarouselButton("back", -2, typeof(MoveTool));
		GameObject cutter = Tool("teethCutter", typeof(DragTeethCutter));
		GameObject teeth = Tool("NewTeeth", typeof(DragNewTeeth));
		Engine.Frame();
		Touch(cutter, (0.4f, -0.75f, 20), (-0.75f, -0.7f, 20));
		Engine.Frame();
		Touch(teeth, (0.6f, -0.8f, 20));
		Assert.False(right.activeSelf);
		Touch(next);
		Touch(teeth, (0.6f, -0.8f, 20));
		Assert.False(right.activeSelf);
		Engine.Run(1);
		Touch(teeth, (0.6f, -0.8f, 20));
		Assert.True(right.activeSelf);
	}

	[Fact]
	public void WireCutter()
	{
		GameObject wire = Make("teethWire");
		GameObject cutter = Tool("wireCutter", typeof(DragWireCutter));
		Engine.Frame();
		Touch(cutter, (0.2f, -0.9f, 20));
		Assert.True(GameManager.Instance.wireCutterDone && !wire.activeSelf);
		// The sound is printed once, even though the cutter stays on the point for 20 frames.
		Assert.Single(Engine.Lines, line => line == "sound wireCutterSound");
	}

	[Fact]
	public void HintPulseStopsOnceTheToolIsUsed()
	{
		Make("teethWire");
		GameObject cutter = Tool("wireCutter", typeof(DragWireCutter));
		// Clearing stopIt5 makes the tool pulse until it is used.
		GameManager.Instance.stopIt5 = false;
		Engine.Run(1);
		Assert.True(cutter.transform.localScale.x > 1.05f);
		Touch(cutter, (0.2f, -0.9f, 20));
		// Waiting 1.5 s lets a pulse in progress settle, so the largest scale over the next 90
		// frames must be 1.
		Engine.Run(1.5f);
		float largest = 0;
		for (int frame = 0; frame < 90; frame++)
		{
			Engine.Frame();
			largest = Math.Max(largest, cutter.transform.localScale.x);
		}
		Assert.Equal(1, largest, 3);
	}

	[Fact]
	public void Balm()
	{
		Make("forDownLips", typeof(tk2dSprite));
		Make("forUpLips", typeof(tk2dSprite));
		GameObject cream = Make("BalmCream", -0.25f, -0.46f, typeof(tk2dSprite), typeof(DragBalmCream1));
		GameObject cream2 = Make("BalmCream2", 0.09f, 0.27f, typeof(tk2dSprite), typeof(DragBalmCream2));
		GameObject balm = Tool("balm", typeof(DragBalm));
		Engine.Frame();
		Assert.False(cream.activeSelf || cream2.activeSelf);
		// Moving the balm down and then up reveals both cream patches.
		Touch(balm, (0, -1.2f, 20), (0, -0.7f, 20));
		Assert.True(cream.activeSelf && cream2.activeSelf);
		// Each patch is rubbed for 105 frames, and the cursor must be visible again after each
		// drag. Finishing both gives countCream 2.
		Touch(cream, (0, -0.3f, 105));
		Assert.True(Cursor.visible);
		Touch(cream2, (0, 0.3f, 105));
		Assert.True(Cursor.visible);
		Assert.True(GameManager.Instance.drageBam1 && GameManager.Instance.drageBam2);
		Assert.Equal(2, GameManager.Instance.countCream);
		Assert.False(cream.activeSelf || cream2.activeSelf);
	}

	[Fact]
	public void Plucker()
	{
		GameObject[] hairs = Enumerable.Range(1, 7).Select(i => Make("Plucker" + i)).ToArray();
		GameObject plucker = Tool("PlukerTool", typeof(DragPukler));
		Engine.Frame();
		// There is one point per hair, each held 20 frames.
		Touch(plucker, (0.66f, -0.3f, 20), (0.99f, -0.6f, 20), (1.4f, -0.37f, 20), (0.06f, -0.33f, 20), (-0.26f, -0.36f, 20), (-0.47f, -0.33f, 20), (-0.71f, -0.42f, 20));
		Assert.True(GameManager.Instance.pluckerToolDone);
		// After 5 s every plucked hair has fallen to y -5.
		Engine.Run(5);
		Assert.All(hairs, hair => Assert.Equal(-5, hair.transform.position.y, 3));
	}

	[Fact]
	public void Pimples()
	{
		for (int i = 1; i <= 3; i++)
		{
			Make("Pimple" + i, typeof(tk2dSprite));
		}
		GameObject tool = Tool("PimpleTool", typeof(DragPimpleTool));
		Engine.Frame();
		// Each pimple point is held 115 frames, long enough to fade that pimple below zero alpha.
		Touch(tool, (2, 0.16f, 115), (1.5f, -1.97f, 115), (-1.25f, -1.32f, 115));
		Assert.True(GameManager.Instance.pimpleToolDone);
		Assert.True(Alpha("Pimple1") < 0 && Alpha("Pimple2") < 0 && Alpha("Pimple3") < 0);
	}

	[Fact]
	public void FaceCream()
	{
		Make("ShineFace", typeof(tk2dSprite));
		GameObject cream = Make("cream", 1.97f, 1.54f, typeof(tk2dSprite), typeof(DragCream1));
		GameObject cream2 = Make("cream2", -1.87f, 1.54f, typeof(tk2dSprite), typeof(DragCream2));
		GameObject tool = Tool("faceCream", typeof(DragFaceCream));
		Engine.Frame();
		Assert.False(cream.activeSelf || cream2.activeSelf);
		// ShineFace starts fully transparent.
		Assert.Equal(0, Alpha("ShineFace"));
		// The tool reveals the first cream only, and cream2 stays hidden.
		Touch(tool, (1.2f, 1.2f, 20), (-1.2f, 1, 20));
		Assert.True(cream.activeSelf);
		Assert.False(cream2.activeSelf);
		Touch(cream, (0, 1, 205));
		// Rubbing for 205 frames raises the shine above alpha 1 and finishes the first cream.
		Assert.True(Alpha("ShineFace") > 1 && GameManager.Instance.drageCream1 && !cream.activeSelf && Cursor.visible);

		// Cream2 is switched on by hand because the tool pass does not show it.
		cream2.SetActive(true);
		Touch(cream2, (0, 1, 205));
		Assert.True(GameManager.Instance.drageCream2 && !cream2.activeSelf && Cursor.visible);
	}
}
