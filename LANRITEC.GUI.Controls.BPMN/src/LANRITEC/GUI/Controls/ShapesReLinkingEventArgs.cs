/*
 * Event data with the same source and target fields, keys, point and settable IsValid as
 * ShapesLinkingEventArgs, but with LinkId and MovingHandle in place of a link type. All values
 * except IsValid are fixed by the constructor. A handler can overwrite IsValid, and code holding
 * the same instance reads the changed value.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;
namespace LANRITEC.GUI.Controls
{	
	public class ShapesReLinkingEventArgs : System.EventArgs
	{
		private Keys keys;
		private Point point;
		private int movingHandle;
		private int sourceId;
		private int sourceSide;
		private int sourcePortIndex;
		private int targetId;
		private int targetSide;
		private int targetPortIndex;
		private int linkId;
		private bool isValid;
		/// <summary>
		/// Unlike ShapesLinkingEventArgs, the point comes first, followed by linkId and then
		/// movingHandle, so positional callers must keep this order. Swapping the two adjacent ints
		/// would compile without error but store each value in the wrong field.
		/// </summary>
		public ShapesReLinkingEventArgs(Point pt, int linkId, int movingHandle, int sourceId, int sourceSide, int sourcePortIndex, int targetId, int targetSide, int targetPortIndex, [MarshalAs(UnmanagedType.U1)] bool bValid, Keys keys)
		{
			this.keys				= keys;
			this.movingHandle		= movingHandle;
			this.point				= pt;
			this.linkId				= linkId;
			this.sourceId			= sourceId;
			this.sourceSide			= sourceSide;
			this.sourcePortIndex	= sourcePortIndex;
			this.targetId			= targetId;
			this.targetSide			= targetSide;
			this.targetPortIndex	= targetPortIndex;
			this.isValid			= bValid;
		}
		public virtual Keys Keys
		{
			get
			{
				return keys;
			}
		}
		public virtual Point Point
		{
			get
			{
				return point;
			}
		}
		public virtual int MovingHandle
		{
			get
			{
				return movingHandle;
			}
		}
		public virtual int SourceId
		{
			get
			{
				return sourceId;
			}
		}
		public virtual int SourceSide
		{
			get
			{
				return sourceSide;
			}
		}
		public virtual int SourcePortIndex
		{
			get
			{
				return sourcePortIndex;
			}
		}
		public virtual int TargetId
		{
			get
			{
				return targetId;
			}
		}
		public virtual int TargetSide
		{
			get
			{
				return targetSide;
			}
		}
		public virtual int TargetPortIndex
		{
			get
			{
				return targetPortIndex;
			}
		}
		public virtual int LinkId
		{
			get
			{
				return linkId;
			}
		}
		public virtual bool IsValid
		{
			// U1 marshalling keeps the flag one byte wide on both getter and setter, matching
			// bValid in the constructor.
			[return:MarshalAs(UnmanagedType.U1)] get
			{
				return isValid;
			}
			[param:MarshalAs(UnmanagedType.U1)] set
			{		
				isValid = value;
			}
		}
	}
}
