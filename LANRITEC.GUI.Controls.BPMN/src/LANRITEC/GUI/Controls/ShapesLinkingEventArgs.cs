/*
 * Event data for linking two shapes: it holds the link type, the pointer position and the modifier
 * keys, and for each end the shape id, side and port index. Every value is fixed by the
 * constructor. IsValid alone has a setter, so a handler can change the flag and any code holding
 * the same instance sees the new value.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;
namespace LANRITEC.GUI.Controls
{	
	public class ShapesLinkingEventArgs : System.EventArgs
	{
		private System.Windows.Forms.Keys keys;
		private System.Drawing.Point point;
		private int linkType;
		private int sourceId;
		private int sourceSide;
		private int sourcePortIndex;
		private int targetId;
		private int targetSide;
		private int targetPortIndex;
		private bool isValid;
		/// <summary>
		/// Argument order is link type, point, source triple, target triple, flag, keys; each
		/// side's id, side and port index sit next to each other. The U1 attribute marshals bValid
		/// as a one-byte value when the constructor is reached through interop.
		/// </summary>
		public ShapesLinkingEventArgs(int linkType, Point pt, int sourceId, int sourceSide, int sourcePortIndex, int targetId, int targetSide, int targetPortIndex, [MarshalAs(UnmanagedType.U1)] bool bValid, Keys keys)
		{
			this.keys				= keys;
			this.linkType			= linkType;
			this.point				= pt;
			this.sourceId			= sourceId;
			this.sourceSide			= sourceSide;
			this.sourcePortIndex	= sourcePortIndex;
			this.targetId			= targetId;
			this.targetSide			= targetSide;
			this.targetPortIndex	= targetPortIndex;
			this.isValid			= bValid;
		}
		public virtual System.Windows.Forms.Keys Keys
		{
			get
			{
				return this.keys;
			}
		}
		public virtual Point Point
		{
			get
			{
				return this.point;
			}
		}
		public virtual int LinkType
		{
			get
			{
				return this.linkType;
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
		public virtual bool IsValid
		{
			// U1 on the getter's return and the setter's parameter keeps the flag one byte wide at
			// interop boundaries, matching the constructor parameter.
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
