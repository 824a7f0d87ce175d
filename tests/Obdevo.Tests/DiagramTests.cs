/*
 * Builds BPMN diagrams in a diagram control shown on a real form and checks them through the
 * control's API and its events. Mouse input goes through DiagramDriver, which calls the control's
 * protected mouse handlers directly. The first test draws a pool, lane and two linked tasks, moves
 * one task with and without a veto, then undoes and redoes the move. It then saves the diagram,
 * rebuilds it in a second control and exports it as a bitmap. The other tests cover the insert,
 * link and relink tools and handle scaling.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using LANRITEC.GUI.Controls;
using LANRITEC.GUI.Controls.BPMN;
using Xunit;

namespace Obdevo.Tests
{
	/// <summary>
	/// Shows the control on a form and drives its mouse (outside the test class, whose method signatures xunit reads before the plug-in folders resolve).
	/// </summary>
	static class DiagramDriver
	{
		/// <summary>
		/// Fetched once by reflection because these handlers are protected; Drag relies on the
		/// order down, move, up.
		/// </summary>
		static readonly MethodInfo[] MouseHandlers = new MethodInfo[]
		{
			typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance),
			typeof(Control).GetMethod("OnMouseMove", BindingFlags.NonPublic | BindingFlags.Instance),
			typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance)
		};

		/// <summary>
		/// Presses the left button at from, drags to to and releases, as the window's mouse messages would.
		/// </summary>
		public static void Drag(Control c, Point from, Point to)
		{
			// The press and release carry a click count of 1 and the moves 0. For (350,90) to
			// (398,132), the first move goes to the midpoint (374,111), so the control sees a move
			// before the final position.
			MouseHandlers[0].Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0) });
			MouseHandlers[1].Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 0, (from.X + to.X) / 2, (from.Y + to.Y) / 2, 0) });
			MouseHandlers[1].Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 0, to.X, to.Y, 0) });
			MouseHandlers[2].Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, to.X, to.Y, 0) });
		}

		/// <summary>
		/// With the rulers off, the tests can give canvas positions as client coordinates. DoEvents
		/// lets the new form finish showing and laying out before any shape is created or dragged.
		/// </summary>
		public static DiagramControlBPMN Show(Form form, string settings)
		{
			DiagramControlBPMN dc = new DiagramControlBPMN(settings) { Dock = DockStyle.Fill, RulersVisible = false };
			form.ClientSize = new Size(820, 470);
			form.Controls.Add(dc);
			form.Show();
			Application.DoEvents();
			return dc;
		}
	}

	/// <summary>
	/// The BPMN diagram control (LANRITEC.GUI.Controls.BPMN) on its stand-in engine, driven as the editor drives it.
	/// In the platform's collection: run beside the workbench tests, its forms on another thread
	/// crashed the test host now and then (Mono's Windows Forms keeps one thread).
	/// </summary>
	[Collection(TestPlatform.Collection)]
	public class DiagramTests
	{
		[Fact]
		public void DiagramIsDrawnMovedSavedReopenedAndExported()
		{
			using (Form form = new Form())
			{
				DiagramControlBPMN dc = DiagramDriver.Show(form, string.Empty);
				dc.CanvasSize = new Size(800, 450);
				int pool = dc.CreateShape(ShapeResourceId.ridPool, "Pool", "Order handling", 0);
				dc.SetShapeOnlyBounds(pool, new Rectangle(20, 20, 740, 380));
				int lane = dc.CreateShape(ShapeResourceId.ridLane, "Lane", "Sales", 0);
				dc.SetShapeOnlyBounds(lane, new Rectangle(50, 20, 710, 190));
				// The lane is raised above the pool so that hit tests report it inside the pool.
				dc.AdjustParentChildZOrder(pool, lane);
				int t1 = dc.CreateShape(ShapeResourceId.ridTask, "T1", "Receive order", 0);
				dc.SetShapeOnlyBounds(t1, new Rectangle(100, 60, 100, 60));
				int t2 = dc.CreateShape(ShapeResourceId.ridTask, "T2", "Ship goods", 0);
				dc.SetShapeOnlyBounds(t2, new Rectangle(300, 60, 100, 60));
				int flow = dc.CreateLink(0, 0, t1, t2, "", true);
				// At (350,90) only t2 of the two tasks is hit, since t1 spans x 100 to 200; the
				// assertion fixes the order as pool, lane, t2.
				Assert.Equal(new int[] { pool, lane, t2 }, dc.GetBPMNShapesAt(350, 90));

				// The move handler reads veto each time it is called, so clearing it before the
				// second drag lets that drag through without re-registering handlers.
				bool veto = true;
				List<string> seen = new List<string>();
				int commandId = 0;
				dc.ShapesBeforeMoving += (s, e) => seen.Add("before");
				dc.ShapesDuringMoving += (s, e) => { if (veto) e.IsValidMove = false; };
				dc.ShapesAfterMoving += (s, e) => { seen.Add("after"); commandId = e.CommandId; };
				dc.OperationCanceled += (s, t) => seen.Add("cancel " + (int)t);
				dc.NewGuiCommand += (s, e) => seen.Add("command " + e.CommandType);

				// A vetoed move raises the before event and a Moving cancel, but no after event or
				// command, and leaves t2 where it was.
				DiagramDriver.Drag(dc, new Point(350, 90), new Point(398, 132));
				Assert.Equal(new Rectangle(300, 60, 100, 60), dc.GetShapeOnlyBounds(t2));
				veto = false;
				DiagramDriver.Drag(dc, new Point(350, 90), new Point(398, 132));
				// The drag delta is (48,42), yet the expected location is (350,100): the test
				// expects the move to land on the 10-point grid that GetNextGridPoint shows below.
				Assert.Equal(new Rectangle(350, 100, 100, 60), dc.GetShapeOnlyBounds(t2));
				Assert.Equal(new string[] { "before", "cancel " + (int)OperationCancelType.Moving, "before", "after", "command cmdMove" }, seen.ToArray());
				Assert.Equal(new int[] { t2 }, dc.GetGuiCommandSelection(commandId));
				dc.UnexecuteGuiCommand(commandId);
				Assert.Equal(new Point(300, 60), dc.GetShapeOnlyBounds(t2).Location);
				// Redoing the move is needed because the persistence checks below expect t2 at
				// (350,100).
				dc.ExecuteGuiCommand(commandId);

				string model = dc.GetModelPersistence();
				Assert.Contains("<Model x=\"800\" y=\"450\" />", model);
				Assert.Contains("<R l=\"350\" t=\"100\" r=\"450\" b=\"160\" />", dc.GetShapePersistence(t2));

				using (Form form2 = new Form())
				{
					// Passing the saved model as settings restores the canvas size; the shapes are
					// not in it and are re-created one by one from their own persistence.
					DiagramControlBPMN dc2 = DiagramDriver.Show(form2, model);
					Assert.Equal(new Size(800, 450), dc2.CanvasSize);
					int[] ids = new int[5];
					// Only four kinds are listed for the five slots: the last slot holds the link,
					// which is rebuilt separately between the new t1 and t2.
					int[] kinds = { (int)ShapeResourceId.ridPool, (int)ShapeResourceId.ridLane, (int)ShapeResourceId.ridTask, (int)ShapeResourceId.ridTask };
					int[] old = { pool, lane, t1, t2 };
					for (int i = 0; i < 4; i++)
					{
						ids[i] = dc2.CreateShapeFromPersistence(dc.GetShapePersistence(old[i]), "S" + i, dc.GetShapeLabel(old[i]), kinds[i], 0);
						Assert.Equal(dc.GetShapeOnlyBounds(old[i]), dc2.GetShapeOnlyBounds(ids[i]));
					}
					ids[4] = dc2.CreateLinkShapeFromPersistence(dc.GetShapePersistence(flow), "", 0, 0, ids[2], ids[3]);
					Assert.Equal(dc.GetShapeOnlyBounds(flow), dc2.GetShapeOnlyBounds(ids[4]));
					Application.DoEvents();

					string file = Path.Combine(Path.GetTempPath(), "obdevo-diagram-test.bmp");
					// The expected colour is read at (360,110), which lies inside the moved t2
					// (350 to 450 across, 100 to 160 down).
					Assert.True(dc2.DoExportCanvasToImage(file, ImageFileType.bmp));
					using (Bitmap bmp = new Bitmap(file))
					{
						Assert.Equal(new Size(800, 450), bmp.Size);
						Assert.Equal(Color.FromArgb(255, 255, 225).ToArgb(), bmp.GetPixel(360, 110).ToArgb());
					}
				}
			}
		}

		[Fact]
		public void InsertToolRaisesInsertingOnceLinkVetoCancelsAndRelinkMovesTheEnd()
		{
			using (Form form = new Form())
			{
				DiagramControlBPMN dc = DiagramDriver.Show(form, string.Empty);
				int a = dc.CreateShape(ShapeResourceId.ridEventStart, "A", "Start", 0);
				dc.SetShapeOnlyBounds(a, new Rectangle(100, 100, 36, 36));
				int b = dc.CreateShape(ShapeResourceId.ridTask, "B", "Work", 0);
				dc.SetShapeOnlyBounds(b, new Rectangle(300, 90, 100, 60));
				List<string> seen = new List<string>();
				dc.ShapesAfterInserting += (s, e) => seen.Add("insert " + e.ShapeType + " " + e.Point);
				dc.ShapesAfterLinking += (s, e) => { seen.Add("link " + e.SourceId + "-" + e.TargetId + " " + e.SourceSide + "/" + e.TargetSide); e.IsValid = false; };
				dc.OperationCanceled += (s, t) => seen.Add("cancel " + (int)t);

				// The insert tool fires once: the first drag inserts at the release point
				// (501,301), and the second drag adds no further insert event.
				dc.DoInsertShape((int)ShapeResourceId.ridGatewayXor);
				DiagramDriver.Drag(dc, new Point(500, 300), new Point(501, 301));
				DiagramDriver.Drag(dc, new Point(500, 300), new Point(501, 301));
				dc.DoInsertLink(0);
				// The drag starts at the centre of the 36-point start event (100+18) and ends
				// inside B. The handler rejects the link by clearing IsValid, which the test
				// expects to produce a Linking cancel.
				DiagramDriver.Drag(dc, new Point(118, 118), new Point(350, 120));

				Assert.Equal(new string[] { "insert 116 {X=501,Y=301}", "link " + a + "-" + b + " 1/3", "cancel " + (int)OperationCancelType.Linking }, seen.ToArray());

				int c = dc.CreateShape(ShapeResourceId.ridTask, "C", "Other", 0);
				dc.SetShapeOnlyBounds(c, new Rectangle(300, 250, 100, 60));
				int l = dc.CreateLink(0, 0, a, b, "", true);
				// Selecting the link exposes its end handles; the drag below grabs the end on B's
				// left edge (x 300) and drops it inside C.
				dc.CanvasSelection = new int[] { l };
				dc.ShapesAfterReLinking += (s, e) => seen.Add("relink " + e.LinkId + " " + e.MovingHandle + " " + e.TargetId);
				DiagramDriver.Drag(dc, new Point(300, 118), new Point(350, 280));
				// Both start at -1, so the side check fails if GetPortInformation leaves them
				// unset.
				int side = -1, port = -1;
				dc.GetPortInformation(l, c, ref side, ref port);
				// The relink handler appends to the same list, so only the last entry belongs to
				// this drag.
				Assert.Equal("relink " + l + " 1 " + c, seen[seen.Count - 1]);
				Assert.Equal(3, side);
			}
		}

		[Fact]
		public void ScalingTakesTheHandlersFactorAndKeepsTheOppositeCorner()
		{
			using (Form form = new Form())
			{
				DiagramControlBPMN dc = DiagramDriver.Show(form, string.Empty);
				int t = dc.CreateShape(ShapeResourceId.ridTask, "T", "Task", 0);
				dc.SetShapeOnlyBounds(t, new Rectangle(100, 100, 100, 60));
				dc.CanvasSelection = new int[] { t };
				int commandId = 0;
				// Scaling works by factor: from (200,160), the south-east corner of
				// (100,100,100,60), dragging to (400,190) asks for 300/100 = 3 across and 90/60 =
				// 1.5 down. The handler caps X at 1.5, and the north-west corner stays put, giving
				// 150 by 90.
				dc.ShapesDuringScaling += (s, e) => e.ScaleX = Math.Min(e.ScaleX, 1.5);
				dc.ShapesAfterScaling += (s, e) => commandId = e.CommandId;

				DiagramDriver.Drag(dc, new Point(200, 160), new Point(400, 190));

				Assert.Equal(new Rectangle(100, 100, 150, 90), dc.GetShapeOnlyBounds(t));
				Assert.Equal(ScaleControlPointEnum.SE, dc.GetShapeScalingArgs(commandId).ScaleControlPoint);
				// With step (1,0), (104,96) is expected to go to (110,100), the next grid point to
				// the right on the nearest row.
				Assert.Equal(new Point(110, 100), dc.GetNextGridPoint(new Point(104, 96), 1, 0));
			}
		}
	}
}
