using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Resources;
using System.ComponentModel;
using System.Windows.Forms;

namespace LANRITEC.GUI.Resources
{	
	/// <summary>
	/// <para>
	/// Description of OverlayImageDescriptorReader.
	/// </para>
	/// <para>
	/// <code>overlay: // overlay-image-descriptor
	/// contructor := &lt;ALIAS|RESOURCE|IMPORT|URL|OVERLAY&gt; // a constructor protocol used by image loader
	/// overlay-image-descriptor := overlay:quoted-image-part +[[+|-]location{constructor}]+
	/// quoted-image-part := {constructor}
	/// location := &lt;tl|tr|br|bl|tc|mr|bc|ml|mc&gt; // topleft, topright, bottomright, bottomleft, topcenter, middleright, bottomcenter, middlecenter</code>
	/// </para>
	/// </summary>
	public class OverlayImageDescriptorReader
	{
		///<summary>Constants for constructing OverlayDescriptor using a string.</summary>
		public const string
			Protocol = "overlay:",
			OffsetBegin = "(",
			OffsetSeparator = ",",
			OffsetEnd = ")",
			QuoteBegin = "{",
			QuoteEnd = "}",
			ParamsBegin = "+",
			ParamsNameEnd = "",
			ParamsSeparator = "+";
		
		/// <summary>
		/// The order must match OverlayLocation, because the array index is cast to a location.
		/// </summary>
		static readonly string[]
			ParamNames = new string[] { "topleft",    "topright",    "bottomright", "bottomleft", "topcenter", "middleright", "bottomcenter", "middleleft", "middlecenter" },
			ParamShortNames = new string[] { "tl",         "tr",          "br",          "bl",         "tc",         "mr",          "bc",           "ml",         "mc" };
		
		string
			pluginId;
		
		public OverlayImageDescriptorReader() {
			pluginId = null;
		}
		
		public string PluginId {
			get {
				return pluginId;
			}
			set {
				pluginId = value;
			}
		}

		/// <summary>Reads the serialized description and returns the corresponding image descriptor.</summary>
		public ImageDescriptor Read(string description) {

			// check if this is the correct method to use
			if (!description.StartsWith(Protocol)) {
				return ImageDescriptor.Empty;
			}

			// read first part
			int index = Protocol.Length;			
			string quotedText = GetQuotedDescription(description, Protocol.Length);
			ImageDescriptor baseDescriptor = ImageDescriptor.FromXmlAttribute(pluginId, quotedText);
			OverlayImageDescriptor imageDescriptor = new OverlayImageDescriptor(baseDescriptor);
			// Moves past the braces and base text. If no closing brace was found, quotedText is
			// empty and only the braces are counted.
			index += QuoteBegin.Length + quotedText.Length + QuoteEnd.Length;
			
			// now go and decode the rest
			if (index + ParamsBegin.Length >= description.Length || description.Substring(index, ParamsBegin.Length) != ParamsBegin) {
				return baseDescriptor;
			}
			index += ParamsBegin.Length;
			
			bool hasOverlay = false;
			while (index != -1) {
				// read parameter name
				int parameterEnd = description.IndexOf(QuoteBegin, index);
				
				// ParamsNameEnd is empty, so this comparison is always equal and never clears
				// parameterEnd.
				if (parameterEnd != -1 && description.Substring(parameterEnd - ParamsNameEnd.Length, ParamsNameEnd.Length) != ParamsNameEnd) {
					parameterEnd = -1;
				}

				if (parameterEnd == -1) {
					// Final error handling should happen elsewhere so that this type
					// doesn't require specialized knowledge about the reader's internals
					index = -1;
				} else {
					String parameterName = description.Substring(index, parameterEnd - index);
					Size offset = Size.Empty;

					// determine offset ((x,y) follows parameter name)
					if (parameterName.Contains(OffsetBegin)) {
						int offsetXStart, offsetXEnd, offsetYStart, offsetYEnd;
						offsetXStart = parameterName.IndexOf(OffsetBegin) + OffsetBegin.Length;
						offsetXEnd = parameterName.IndexOf(OffsetSeparator);
						offsetYStart = offsetXEnd >= 0 ? offsetXEnd + OffsetSeparator.Length : -1;
						offsetYEnd = parameterName.IndexOf(OffsetEnd);
						
						string subX = string.Empty, subY = string.Empty;
						// For "tr(2,-3)", subX is "2" and subY is "-3", giving an offset of 2
						// across and -3 down.
						if (offsetXStart >= 0 && offsetXEnd >= 0)
							subX = parameterName.Substring(offsetXStart, offsetXEnd - offsetXStart);
						if (offsetYStart >= 0 && offsetYEnd >= 0)
							subY = parameterName.Substring(offsetYStart, offsetYEnd - offsetYStart);
						
						try {
							offset = new Size(int.Parse(subX), int.Parse(subY));
						} catch {
							// ignore converstion errors - value will be 0/0
						}
						
						parameterName = parameterName.Substring(0, offsetXStart - OffsetBegin.Length);
					}
					
					// determine overlay location
					int location = Array.IndexOf(ParamNames, parameterName.ToLower());
					if (location < 0)
						location = Array.IndexOf(ParamShortNames, parameterName.ToLower());
					
					index = parameterEnd + ParamsNameEnd.Length;
					string cDesc = GetQuotedDescription(description, index);
					ImageDescriptor constructor = ImageDescriptor.FromXmlAttribute(pluginId, cDesc);

					// Overlays whose location is unknown or whose image resolves to Empty are
					// skipped without an error.
					if (location >= 0 && constructor != ImageDescriptor.Empty) {
						// add overlay
						imageDescriptor = imageDescriptor.AddOverlay((OverlayLocation) location, offset, constructor);
						hasOverlay = true;
					}
					
					index += QuoteBegin.Length + cDesc.Length + QuoteEnd.Length;

					// determine if further params are available
					if (index + ParamsBegin.Length <= description.Length && description.Substring(index, ParamsBegin.Length) == ParamsBegin) {
						index += ParamsBegin.Length;					
					}
					
					// The loop stops once the text is used up. Text after a part that is not "+"
					// is read as the next parameter name.
					if (index >= description.Length)
						index = -1;
				}
			}
			
			// If no overlay part was valid, the plain base is returned instead of a wrapper with
			// no overlays.
			return hasOverlay ? imageDescriptor : baseDescriptor;
		}
		
		/// <summary>Reads a quoted image desciption begining at the given startAt position. A quoted
		/// image description is either a simple resource identifier or a protocol identifier (anything
		/// ending in a :) followed by a suitable path within the protocol's scheme. Quoted descriptions
		/// must be surrounded with brackets which can be nested before with an opening bracket and
		/// escaped with a doubled bracket.
		/// </summary>
		public static string GetQuotedDescription(string description, int startAt) {
			if (startAt + QuoteBegin.Length > description.Length || description.Substring(startAt, QuoteBegin.Length) != QuoteBegin) {
				return string.Empty;
			}
			
			int index = startAt + QuoteBegin.Length;
			int opens = 1;
			// -2 means not yet searched. A cached search result is reused until its brace has been
			// consumed.
			int nextOpen = -2, nextClose = -2;
			
			while (opens > 0 && index != -1) {
				if (nextOpen == -2) nextOpen = description.IndexOf(QuoteBegin, index);
				if (nextClose == -2) nextClose = description.IndexOf(QuoteEnd, index);
				
				if (nextClose < 0) {
					index = -1;
				  } else if (nextClose < nextOpen || nextOpen == -1) {
					opens--;
					index = nextClose + QuoteEnd.Length;
					nextClose = -2;
				} else {
					opens++;
					index = nextOpen + QuoteBegin.Length;
					nextOpen = -2;
				}
			}
			
			// The outer braces are dropped, but nested braces stay. For "{a{b}c}" the result is
			// "a{b}c". An unbalanced string gives an empty result.
			return index == -1 ? string.Empty : description.Substring(startAt + QuoteBegin.Length, index - startAt - QuoteBegin.Length - QuoteEnd.Length);
		}
	}
}
