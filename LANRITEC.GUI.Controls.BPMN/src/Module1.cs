/*
 * Thin helpers give the diagram control raw access to native objects through fixed byte offsets:
 * each reads or writes a field, or passes a handle stored inside an object to a Win32 call. The
 * window, device-context, menu, scroll bar and palette wrappers fetch the native handle from the
 * object and forward the other arguments unchanged. A block of Post and Send helpers turns diagram
 * events into window messages with fixed numbers. In those messages wParam carries an id, flags or
 * an enum value, and lParam carries zero, an id or an argument address. Other groups handle
 * rectangle arithmetic, margin layout, tree teardown and markup loading; in the markup code,
 * element 0 of the element list holds the root index that LoadMarkupDocument writes and
 * HasRootElement reads. Most helpers keep no state of their own; NextSequenceId advances the
 * shared static counter axy.
 */
using System.Runtime.InteropServices;

internal partial class Module1 {
    /// <summary>
    /// Returns a pointer to the value stored in the iterator's node, 12 bytes past the node address
    /// read from offset 4 of the iterator. Both guards call _invalid_parameter_noinfo: the first
    /// when cvk returns false for the iterator, the second when the node pointer equals the word at
    /// offset 24 of the object cva returns.
    /// </summary>
    internal static unsafe std.hs* IteratorValue(std.hm.const_iterator* _Iterator) {
        if (!cvk((std._Iterator_base_aux*)_Iterator)) {
            _invalid_parameter_noinfo();
        }
        if (*(int*)((nint)_Iterator + 4) == *(int*)((nint)cva((std._Iterator_base_aux*)_Iterator) + 24)) {
            _invalid_parameter_noinfo();
        }
        std.hs* nodeValue = (std.hs*)(*(int*)((nint)_Iterator + 4) + 12);
        return nodeValue;
    }
    /// <summary>
    /// Frees a subtree without recursing on both sides: each pass recurses into the child pointer
    /// at offset 8, moves _Trynode to the child at offset 0, then destroys and deletes the node
    /// just left. The loop ends at a node whose byte at offset 21 is nonzero, and that node is not
    /// freed. A chain linked only through offset 0 is therefore freed by the loop, and each
    /// recursive call returns at once.
    /// </summary>
    internal static unsafe void DestroyTree(std.hm *a, std.ia._Node *_Rootnode) {
        for (var _Trynode = _Rootnode; *((sbyte*)_Trynode + 21) == 0; _Rootnode = _Trynode) {
            DestroyTree(a, *((std.ia._Node**)_Trynode + 2));
            // The next node is read before the current one is deleted, because its links cannot be
            // read after delete.
            _Trynode = *(std.ia._Node**)_Trynode;
            DestroyNodeValue(_Rootnode);
            delete((void*)_Rootnode);
        }
    }
    /// <summary>
    /// Releases only the string buffer that sits one pointer-width past the start of the node value
    /// at offset 12. The node memory itself is freed by the caller, as DestroyTree does right after
    /// this call.
    /// </summary>
    internal static unsafe void DestroyNodeValue(std.ia._Node* _Ptr) {
            std.hs *nodeValue = (std.hs*)((nint)_Ptr + 12);
        DestroyStringBuffer((ATL.HandleWrapper*)((std.hs**)nodeValue + 1));
    }
    /// <summary>
    /// Returns 1 when the two pointed-to ints are equal and 0 otherwise; it compares the values,
    /// not the addresses.
    /// </summary>
    internal static unsafe int PointeeEquals(int* pElement1, int* pElement2) {
        int argsValid;
        if (pElement1 != null && pElement2 != null) {
            argsValid = 1;
        } else {
            argsValid = 0;
        }
        int result;
        switch (argsValid) {
        case 0:
            // A null in either argument throws through AfxThrowInvalidArgException before any
            // dereference takes place.
            AfxThrowInvalidArgException();
            break;
        default:
            break;
        }
        if (*pElement1 == *pElement2) {
            result = 1;
        } else {
            result = 0;
        }
        return result;
    }
    /// <summary>
    /// Stores the flag as an int at offset 328 of the model; any nonzero value is kept as given and
    /// not reduced to 1.
    /// </summary>
    internal static unsafe void SetModelModified(CODModel* a, int bIsModified) {
        *(int*)((nint)a + 328) = bIsModified;
    }
    /// <summary>
    /// Registers pNewClass through AfxClassInit and returns the a pointer unchanged.
    /// </summary>
    internal static unsafe AFX_CLASSINIT* InitClass(AFX_CLASSINIT* a, CRuntimeClass* pNewClass) {
        AfxClassInit(pNewClass);
        return a;
    }
    /// <summary>
    /// Returns the raw int at offset 560 reinterpreted as unsigned, so a negative stored value
    /// comes back as a large flag word.
    /// </summary>
    internal static unsafe uint GetViewportFlags(CDiagramViewport* a) {
        return (uint) (*(int*)((nint)a + 560));
    }
    internal static unsafe int QueryViewportMode(CDiagramViewport* a) {
        return GetMvcViewportFlag((stingray.foundation.MvcViewport*)a);
    }
    /// <summary>
    /// Stores the flag at offset 548, then passes the stored value to dis twice, with selector 1
    /// and then selector 2. Both calls read the field back after the write, so they see the new
    /// value.
    /// </summary>
    internal static unsafe void SetShowRulers(CDiagramViewport* a, int bShowRulers) {
        *(int*)((nint)a + 548) = bShowRulers;
        dis((bf*)a, 1, *(int*)((nint)a + 548));
        dis((bf*)a, 2, *(int*)((nint)a + 548));
    }
    /// <summary>
    /// Follows the same pattern as SetShowRulers, with one field at offset 552 and a single dit
    /// call.
    /// </summary>
    internal static unsafe void SetRulerTracking(CDiagramViewport* a, int bShowRulerTracking) {
        *(int*)((nint)a + 552) = bShowRulerTracking;
        dit((bf*)a, *(int*)((nint)a + 552));
    }
    /// <summary>
    /// Sets the buffer DC component set only when the byte at offset 612 of the viewport's model is
    /// zero; when that byte is nonzero the call does nothing. The model comes from
    /// GetViewportModel, so the viewport must hold a model pointer at offset 120.
    /// </summary>
    internal static unsafe void EnsureComponentSet(CDiagramViewport* a, stingray.foundation.ComponentSet* pCompSet) {
        if (*(byte*)((nint)GetViewportModel((CODViewport*)a) + 612) != 0) {
        } else {
            SetViewportBufferDc((CODViewport*)a, pCompSet);
        }
    }
    /// <summary>
    /// Ignores the probe and returns 1 on every call; GetEnabledFlag below does the same.
    /// </summary>
    internal static unsafe uint GetSupportFlag(stingray.foundation.SupportProbe* a) {
            uint result = 1;
        return result;
    }
    internal static unsafe uint GetEnabledFlag(stingray.foundation.SupportProbe* a) {
            uint result = 1;
        return result;
    }
    /// <summary>
    /// Writes the flag as a single byte at offset 452 of the object.
    /// </summary>
    internal static unsafe void SetEnabledState(bd* a, [MarshalAs(UnmanagedType.U1)] bool bEnable) {
        *(bool*)((nint)a + 452) = bEnable;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEnabledState(bd* a) {
        return *(byte*)((nint)a - 448 + 452) != 0;
    }
    /// <summary>
    /// Allocates 92 bytes and builds an overview hit-button window in them through dnv. It passes
    /// the interface subobject at offset 448 of a, or null when a is null. The constructed flag
    /// becomes true only after dnv returns, so if dnv throws, the finally block frees the raw
    /// memory through FreeMemory; on a normal return the memory goes to the caller. A null
    /// allocation yields null. The window pointer is returned cast to CScrollBar.
    /// </summary>
    internal static unsafe CScrollBar* GetOverviewScrollBar(bd* a) {
        CDFOverviewHitButtonWnd* buttonWnd = (CDFOverviewHitButtonWnd*)AllocateMemory(92u);
        bool constructed = false;
        CDFOverviewHitButtonWnd* result;
        try {
            if (buttonWnd != null) {
                bd* overviewAction;
                if (a != null) {
                    overviewAction = (bd*)((nint)a + 448);
                } else {
                    overviewAction = null;
                }
                result = dnv(buttonWnd, (IDFOverviewAction*)overviewAction);
            } else {
                result = null;
            }
            constructed = true;
        } finally {
            if (!constructed) {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemory), (void*)buttonWnd);
            }
        }
        return (CScrollBar*)result;
    }
    /// <summary>
    /// Returns the current value of the static counter axy and then increments it, so consecutive
    /// calls give 5, 6, 7 when axy starts at 5. The target argument is not used, and the counter is
    /// shared by every caller.
    /// </summary>
    internal static unsafe uint NextSequenceId(stingray.foundation.PaintTarget* a) {
        return (uint) (axy++);
    }
    /// <summary>
    /// First fills rcMargins through GetVisualMargins, then adds the four ints stored from offset
    /// 388 field by field. Example: visual margins {2,2,2,2} plus stored {3,4,5,6} give {5,6,7,8}.
    /// </summary>
    internal static unsafe void AddMarginsToRect(stingray.foundation.MarginLayout* a, CRect* rcMargins) {
        GetVisualMargins((stingray.foundation.LayoutBase*)a, rcMargins);
        *(int*)rcMargins = *(int*)rcMargins + *(int*)((nint)a + 388);
        *(int*)((nint)rcMargins + 4) = *(int*)((nint)rcMargins + 4) + *(int*)((nint)a + 388 + 4);
        *(int*)((nint)rcMargins + 8) = *(int*)((nint)rcMargins + 8) + *(int*)((nint)a + 388 + 8);
        *(int*)((nint)rcMargins + 12) = *(int*)((nint)rcMargins + 12) + *(int*)((nint)a + 388 + 12);
    }
    /// <summary>
    /// Shifts the point by the stored left and top margins at offsets 388 and 392 before passing it
    /// on. With x=10, y=20 and margins left 3, top 4, AdjustPointForMargins receives 13 and 24. The
    /// "- 8 + 8" cancels out, so the same a pointer is passed.
    /// </summary>
    internal static unsafe CPoint* OffsetPointByMargins(stingray.foundation.MarginLayout* a, CPoint* b, int x, int y) {
        AdjustPointForMargins((stingray.foundation.LayoutBase*)((nint)a - 8 + 8), b, x + *(int*)((nint)a - 8 + 388), y + *(int*)((nint)a - 8 + 388 + 4));
        return b;
    }
    /// <summary>
    /// Subtracts the left and right margins from the width and the top and bottom margins from the
    /// height before forwarding to cqq. Example: cx=200 and cy=100 with margins {10,5,15,5} give
    /// 175 and 90. A size smaller than its margins goes negative and is passed on as is.
    /// </summary>
    internal static unsafe CSize* SubtractMarginsFromSize(stingray.foundation.MarginLayout* a, CSize* b, int cx, int cy) {
        cqq((stingray.foundation.LayoutTarget*)((nint)a - 8 + 8), b, cx - *(int*)((nint)a - 8 + 388) - *(int*)((nint)a - 8 + 388 + 8), cy - *(int*)((nint)a - 8 + 388 + 4) - *(int*)((nint)a - 8 + 388 + 12));
        return b;
    }
    internal static unsafe void PaintToDC(stingray.foundation.PaintTarget* a, CDC* pDC) {
        djp((stingray.foundation.LayoutTarget*)a, pDC);
    }
    /// <summary>
    /// Casts the layout base to a viewport and calls the CODViewport overload, not itself; the cast
    /// requires the object to actually be a viewport.
    /// </summary>
    internal static unsafe void ResetViewport(stingray.foundation.LayoutBase* a) {
        ResetViewport((CODViewport*)a);
    }
    internal static unsafe void ResetLayout(stingray.foundation.MarginLayout* a) {
        djm((stingray.foundation.LayoutTarget*)a);
    }
    /// <summary>
    /// Stores the colour value at offset 308, reinterpreted as a signed int with the same bits.
    /// </summary>
    internal static unsafe void SetCursorTrackingColor(bf* a, uint crCursorTracking) {
        *(int*)((nint)a + 308) = (int) crCursorTracking;
    }
    internal static unsafe int RectContainsPoint(CRect* a, tagPOINT point) {
        return PtInRect((tagRECT*)a, point);
    }
    /// <summary>
    /// Sets the position on the control's own bar, using the window handle at offset 32 as every
    /// CWnd helper here does.
    /// </summary>
    internal static unsafe int SetScrollPosition(CScrollBar* a, int nPos, int bRedraw) {
        return SetScrollPos(*(int*)((nint)a + 32), 2, nPos, bRedraw);
    }
    /// <summary>
    /// Creates a palette from the logical palette and passes the new handle to SelectGdiObject with
    /// a as target, returning that call's result.
    /// </summary>
    internal static unsafe int AttachNewPalette(CPalette* a, tagLOGPALETTE *lpLogPalette) {
        return SelectGdiObject((CGdiObject*)a, (void*)CreatePalette(lpLogPalette));
    }
    /// <summary>
    /// Reads the entries through the palette handle stored at offset 4.
    /// </summary>
    internal static unsafe uint GetPaletteColors(CPalette* a, uint nStartIndex, uint nNumEntries, tagPALETTEENTRY* lpPaletteColors) {
        return GetPaletteEntries(*(int*)((nint)a + 4), nStartIndex, nNumEntries, lpPaletteColors);
    }
    internal static unsafe void GetWindowBounds(CWnd* a, tagRECT* lpRect) {
        GetWindowRect(*(int*)((nint)a + 32), lpRect);
    }
    /// <summary>
    /// Inverts the EqualRect result: returns 1 when the rectangles differ and 0 when they match.
    /// </summary>
    internal static unsafe int RectsNotEqual(CRect* a, tagRECT* rect) {
        return EqualRect((tagRECT*)a, rect) == 0 ? 1 : 0;
    }
    internal static unsafe int GetScrollPosition(CScrollBar* a) {
        return GetScrollPos(*(int*)((nint)a + 32), 2);
    }
    internal static unsafe void ClearRect(CRect* a) {
        SetRectEmpty((tagRECT*)a);
    }
    /// <summary>
    /// Moves the left and top edges inward by lpRect's left and top, and the right and bottom edges
    /// inward by its right and bottom, so lpRect acts as four edge widths. Example: {0,0,100,50}
    /// with {5,10,5,10} becomes {5,10,95,40}.
    /// </summary>
    internal static unsafe void AdjustRectByRect(CRect* a, tagRECT* lpRect) {
        *(int*)a = *(int*)a + *(int*)lpRect;
        *(int*)((nint)a + 4) = *(int*)((nint)a + 4) + *(int*)((nint)lpRect + 4);
        *(int*)((nint)a + 8) = *(int*)((nint)a + 8) - *(int*)((nint)lpRect + 8);
        *(int*)((nint)a + 12) = *(int*)((nint)a + 12) - *(int*)((nint)lpRect + 12);
    }
    internal static unsafe void OffsetRectangle(CRect* a, int x, int y) {
        OffsetRect((tagRECT*)a, x, y);
    }
    /// <summary>
    /// This wrapper calls GetScrollInfo, and the one below calls SetScrollInfo. The value 2 selects
    /// the control's own scroll bar.
    /// </summary>
    internal static unsafe int GetScrollInfo(CScrollBar* a, tagSCROLLINFO* lpScrollInfo, uint nMask) {
        return GetScrollInfo((CWnd*)a, 2, lpScrollInfo, nMask);
    }
    internal static unsafe int SetScrollInfo(CScrollBar* a, tagSCROLLINFO* lpScrollInfo, int bRedraw) {
        return SetScrollInfo((CWnd*)a, 2, lpScrollInfo, bRedraw);
    }
    /// <summary>
    /// Converts the region object to its handle through GetGdiObjectHandle before calling
    /// RedrawWindow on the window handle at offset 32.
    /// </summary>
    internal static unsafe int RedrawWindowRegion(CWnd* a, tagRECT *lpRectUpdate, CRgn* prgnUpdate, uint flags) {
        return RedrawWindow(*(int*)((nint)a + 32), lpRectUpdate, (HRGN__*)GetGdiObjectHandle((CGdiObject*)prgnUpdate), flags);
    }
    internal static unsafe void InvalidateWindowRect(CWnd* a, tagRECT* lpRect, int bErase) {
        InvalidateRect(*(int*)((nint)a + 32), lpRect, bErase);
    }
    /// <summary>
    /// Passes the rectangle to LPtoDP as two points, its top-left and bottom-right corners, using
    /// the device handle at offset 8. The drawing calls here use the handle at offset 4 instead.
    /// </summary>
    internal static unsafe void ConvertRectToDevice(CDC* a, tagRECT* lpRect) {
        LPtoDP(*(int*)((nint)a + 8), (tagPOINT*)lpRect, 2);
    }
    internal static unsafe int GetDCFlags(CDC* a) {
        return *(int*)((nint)a + 12);
    }
    /// <summary>
    /// Copies from the source DC's handle, obtained through GetDeviceHandle, into this DC's handle
    /// at offset 4.
    /// </summary>
    internal static unsafe int CopyBits(CDC* a, int x, int y, int nWidth, int nHeight, CDC* pSrcDC, int xSrc, int ySrc, uint dwRop) {
        return BitBlt(*(int*)((nint)a + 4), x, y, nWidth, nHeight, GetDeviceHandle(pSrcDC), xSrc, ySrc, dwRop);
    }
    internal static unsafe int GetUpdateRectangle(CWnd* a, tagRECT* lpRect, int bErase) {
        return GetUpdateRect(*(int*)((nint)a + 32), lpRect, bErase);
    }
    internal static unsafe void ConvertRectToLogical(CDC* a, tagRECT* lpRect) {
        DPtoLP(*(int*)((nint)a + 8), (tagPOINT*)lpRect, 2);
    }
    internal static unsafe void SetRectBounds(CRect* a, int x1, int y1, int x2, int y2) {
        SetRect((tagRECT*)a, x1, y1, x2, y2);
    }
    internal static unsafe int GetDeviceCapability(CDC* a, int nIndex) {
        return GetDeviceCaps(*(int*)((nint)a + 8), nIndex);
    }
    /// <summary>
    /// Unpacks the rectangle into its four coordinates in left, top, right, bottom order for the
    /// Win32 Rectangle call.
    /// </summary>
    internal static unsafe int DrawRectangle(CDC* a, tagRECT* lpRect) {
        return Rectangle(*(int*)((nint)a + 4), *(int*)lpRect, *(int*)((nint)lpRect + 4), *(int*)((nint)lpRect + 8), *(int*)((nint)lpRect + 12));
    }
    /// <summary>
    /// Reads the same offset 124 as GetViewportController, so both return the same pointer.
    /// </summary>
    internal static unsafe CODController* GetActiveController(CODViewport* a) {
        return (CODController*)*(int*)((nint)a + 124);
    }
    internal static unsafe float GetMeasureValue(CODMeasure* a) {
        return *(float*)((nint)a + 4);
    }
    /// <summary>
    /// Returns a so that calls can be chained.
    /// </summary>
    internal static unsafe CODMeasure* SetMeasureValue(CODMeasure* a, float fValue) {
        *(float*)((nint)a + 4) = fValue;
        return a;
    }
    /// <summary>
    /// The unit is a 16-bit value at offset 8, just after the float value at offset 4.
    /// </summary>
    internal static unsafe ushort GetMeasureUnit(CODMeasure* a) {
        return *(ushort*)((nint)a + 8);
    }
    internal static unsafe void DrawFocusFrame(CDC* a, tagRECT* lpRect) {
        DrawFocusRect(*(int*)((nint)a + 4), lpRect);
    }
    /// <summary>
    /// Deflates the rectangle as AdjustRectByRect does, but with the widths given as values.
    /// Example: {0,0,100,50} with l=2, t=3, r=4, b=5 becomes {2,3,96,45}.
    /// </summary>
    internal static unsafe void AdjustRectByValues(CRect *a, int l, int t, int r, int b) {
        *(int*)a = *(int*)a + l;
        *(int*)((nint)a + 4) = *(int*)((nint)a + 4) + t;
        *(int*)((nint)a + 8) = *(int*)((nint)a + 8) - r;
        *(int*)((nint)a + 12) = *(int*)((nint)a + 12) - b;
    }
    /// <summary>
    /// Rounds half away from zero by rounding the magnitude and then restoring the sign. Examples:
    /// 2.5 gives 3, 2.49 gives 2, -2.5 gives -3 and -0.4 gives 0.
    /// </summary>
    internal static int RoundToInt(float fRound) {
        int rounded;
        var truncated = (int)fabsf(fRound);
        // A fractional part of exactly 0.5 rounds the magnitude up, which makes ties round away
        // from zero on both sides.
        if (fabsf(fRound) - (float)truncated >= 0.5) {
            rounded = truncated + 1;
        } else {
            rounded = truncated;
        }
        int result;
        if (fRound < 0.0f) {
            result = -rounded;
        } else {
            result = rounded;
        }
        return result;
    }
    internal static unsafe void FillRectWithBrush(CDC* a, tagRECT* lpRect, CBrush* pBrush) {
        FillRect(*(int*)((nint)a + 4), lpRect, (HBRUSH__*)GetGdiObjectHandle((CGdiObject*)pBrush));
    }
    internal static unsafe int AttachSolidBrush(CBrush* a, uint crColor) {
        return SelectGdiObject((CGdiObject*)a, (void*)CreateSolidBrush(crColor));
    }
    internal static unsafe int IntersectRectangles(CRect* a, tagRECT* lpRect1, tagRECT* lpRect2) {
        return IntersectRect((tagRECT*)a, lpRect1, lpRect2);
    }
    /// <summary>
    /// Returns 1 only when all four coordinates are 0. This is stricter than IsRectangleEmpty:
    /// {5,5,5,10} has zero width, so IsRectEmpty reports it empty while this returns 0.
    /// </summary>
    internal static unsafe int IsZeroRect(CRect* a) {
        if (*(int*)a == 0 && *(int*)((nint)a + 8) == 0 && *(int*)((nint)a + 4) == 0 && *(int*)((nint)a + 12) == 0) {
            return 1;
        }
        
        return 0;
    }
    internal static unsafe int UnionRectangles(CRect* a, tagRECT* lpRect1, tagRECT* lpRect2) {
        return UnionRect((tagRECT*)a, lpRect1, lpRect2);
    }
    internal static unsafe int IsRectangleEmpty(CRect* a) {
        return IsRectEmpty((tagRECT*)a);
    }
    /// <summary>
    /// Swaps left and right when left is greater, then swaps top and bottom when top is greater, so
    /// afterwards left &lt;= right and top &lt;= bottom. Example: {10,8,2,3} becomes {2,3,10,8}.
    /// </summary>
    internal static unsafe void NormalizeRect(CRect* a) {
        int first;
        int second;
        int left = *(int*)a;
        second = *(int*)((nint)a + 8);
        int swapped;
        if (left > second) {
            first = left;
            *(int*)a = second;
            *((int*)a + 2) = first;
        }
        first = *((int*)a + 1);
        second = *((int*)a + 3);
        if (first > second) {
            swapped = first;
            *((int*)a + 1) = second;
            *((int*)a + 3) = swapped;
        }
    }
    /// <summary>
    /// Calls NormalizeRect only when one of the coordinate pairs is inverted; an already ordered
    /// rectangle is left untouched.
    /// </summary>
    internal static unsafe void NormalizeRectIfNeeded(CRect* rect) {
        if (*(int*)rect > *((int*)rect + 2) || *((int*)rect + 1) > *((int*)rect + 3)) {
            NormalizeRect(rect);
        }
    }
    /// <summary>
    /// Returns _Y only when its value is strictly smaller; on a tie it returns _X.
    /// </summary>
    internal static unsafe int* MinPointer(int* _X, int* _Y) {
        int* result;
        if (*_Y < *_X) {
            result = _Y;
        } else {
            result = _X;
        }
        return result;
    }
    internal static unsafe void InflateRectangle(CRect* a, int x, int y) {
        InflateRect((tagRECT*)a, x, y);
    }
    internal static unsafe CODController* GetViewportController(CODViewport* a) {
        return (CODController*)*(int*)((nint)a + 124);
    }
    /// <summary>
    /// The model pointer is stored at offset 120, just before the controller pointer at offset 124.
    /// </summary>
    internal static unsafe CODModel* GetViewportModel(CODViewport* a) {
        return (CODModel*)*(int*)((nint)a + 120);
    }
    internal static unsafe void ConvertPointsToLogical(CDC* a, tagPOINT* lpPoints, int nCount) {
        DPtoLP(*(int*)((nint)a + 8), lpPoints, nCount);
    }
    /// <summary>
    /// Ignores the window and returns whatever doy returns.
    /// </summary>
    internal static unsafe AFX_MSGMAP *GetMessageMap(CDiagramWindow *a) {
        var result = doy();
        return result;
    }
    /// <summary>
    /// The posted messages here carry only integers, either an id or 0. Every helper that passes an
    /// address goes through SendWindowMessage instead.
    /// </summary>
    internal static unsafe void PostRefreshDiagram(CDiagramWindow* a) {
        PostWindowMessage((CWnd*)a, 1031u, (uint)0, 0);
    }
    internal static unsafe void SendRefreshDiagram(CDiagramWindow* a) {
        SendWindowMessage((CWnd*)a, 1032u, (uint)0, 0);
    }
    /// <summary>
    /// Returns the address of the viewport embedded at offset 92 of the window rather than reading
    /// a stored pointer, so the result lives as long as the window. GetDiagramController, by
    /// contrast, reads a pointer stored at offset 660.
    /// </summary>
    internal static unsafe CDiagramViewport* GetViewport(CDiagramWindow* a) {
        var result = (CDiagramViewport*)((nint)a + 92);
        return result;
    }
    internal static unsafe CDiagramController* GetDiagramController(CDiagramWindow* a) {
                CDiagramController *result = (CDiagramController*)*(int*)((nint)a + 660);
        return result;
    }
    internal static unsafe void PostUpdateView(CDiagramWindow* a) {
        PostWindowMessage((CWnd*)a, 1025u, (uint)0, 0);
    }
    internal static unsafe void PostUpdateLayout(CDiagramWindow* a) {
        PostWindowMessage((CWnd*)a, 1026u, (uint)0, 0);
    }
    /// <summary>
    /// Sends the cancel type's enum value in wParam, with lParam set to 0.
    /// </summary>
    internal static unsafe void SendCancelOperation(CDiagramWindow* a, OperationCancelType cancelType) {
        SendWindowMessage((CWnd*)a, 1029u, (uint)(int)cancelType, 0);
    }
    internal static unsafe void PostShapeSelected(CDiagramWindow* a, int shapeId) {
        PostWindowMessage((CWnd*)a, 1030u, (uint)shapeId, 0);
    }
    internal static unsafe void PostShapeRemoved(CDiagramWindow* a, int shapeId) {
        PostWindowMessage((CWnd*)a, 1049u, (uint)shapeId, 0);
    }
    /// <summary>
    /// The text object's address travels in lParam, cast to int.
    /// </summary>
    internal static unsafe void SendShapeText(CDiagramWindow* a, int shapeId, ATL.HandleWrapper* lpszText) {
        SendWindowMessage((CWnd*)a, 1048u, (uint)shapeId, (int)lpszText);
    }
    /// <summary>
    /// Each shape gesture uses three consecutive message numbers for begin, continue and end:
    /// moving uses 1033 to 1035, scaling 1036 to 1038, inserting 1039 to 1041, linking 1042 to 1044
    /// and re-linking 1045 to 1047. The flags go in wParam and the argument struct's address in
    /// lParam, so the struct must stay valid while the receiver reads it.
    /// </summary>
    internal static unsafe void SendShapeMovingBegin(CDiagramWindow* a, uint nFlags, ShapeMovingArgs* movingArgs) {
        int lParam;
        var wParam = nFlags;
        lParam = (int) movingArgs;
        SendWindowMessage((CWnd*)a, 1033u, wParam, lParam);
    }
    internal static unsafe void SendShapeMovingContinue(CDiagramWindow* a, uint nFlags, ShapeMovingArgs* movingArgs) {
        int lParam;
        var wParam = nFlags;
        lParam = (int) movingArgs;
        SendWindowMessage((CWnd*)a, 1034u, wParam, lParam);
    }
    internal static unsafe void SendShapeMovingEnd(CDiagramWindow* a, uint nFlags, ShapeMovingArgs* movingArgs) {
        int lParam;
        var wParam = nFlags;
        lParam = (int) movingArgs;
        SendWindowMessage((CWnd*)a, 1035u, wParam, lParam);
    }
    internal static unsafe void SendShapeScalingBegin(CDiagramWindow* a, uint nFlags, ShapeScalingArgs* scalingArgs) {
        int lParam;
        var wParam = nFlags;
        lParam = (int) scalingArgs;
        SendWindowMessage((CWnd*)a, 1036u, wParam, lParam);
    }
    internal static unsafe void SendShapeScalingContinue(CDiagramWindow* a, uint nFlags, ShapeScalingArgs* scalingArgs) {
        int lParam;
        var wParam = nFlags;
        lParam = (int) scalingArgs;
        SendWindowMessage((CWnd*)a, 1037u, wParam, lParam);
    }
    internal static unsafe void SendShapeScalingEnd(CDiagramWindow* a, uint nFlags, ShapeScalingArgs* scalingArgs) {
        int lParam;
        var wParam = nFlags;
        lParam = (int) scalingArgs;
        SendWindowMessage((CWnd*)a, 1038u, wParam, lParam);
    }
    internal static unsafe void SendShapeInsertingBegin(CDiagramWindow* a, uint nFlags, ShapeInsertingArgs* InsertingArgs) {
        int lParam;
        var wParam = nFlags;
        lParam = (int) InsertingArgs;
        SendWindowMessage((CWnd*)a, 1039u, wParam, lParam);
    }
    internal static unsafe void SendShapeInsertingContinue(CDiagramWindow* a, uint nFlags, ShapeInsertingArgs* InsertingArgs) {
        int lParam;
        var wParam = nFlags;
        lParam = (int) InsertingArgs;
        SendWindowMessage((CWnd*)a, 1040u, wParam, lParam);
    }
    internal static unsafe void SendShapeInsertingEnd(CDiagramWindow* a, uint nFlags, ShapeInsertingArgs* InsertingArgs) {
        int lParam;
        var wParam = nFlags;
        lParam = (int) InsertingArgs;
        SendWindowMessage((CWnd*)a, 1041u, wParam, lParam);
    }
    internal static unsafe void SendShapeLinkingBegin(CDiagramWindow* a, uint nFlags, ShapeLinkingArgs* LinkingArgs) {
        int lParam;
        var wParam = nFlags;
        lParam = (int) LinkingArgs;
        SendWindowMessage((CWnd*)a, 1042u, wParam, lParam);
    }
    internal static unsafe void SendShapeLinkingContinue(CDiagramWindow* a, uint nFlags, ShapeLinkingArgs* LinkingArgs) {
        int lParam;
        var wParam = nFlags;
        lParam = (int) LinkingArgs;
        SendWindowMessage((CWnd*)a, 1043u, wParam, lParam);
    }
    internal static unsafe void SendShapeLinkingEnd(CDiagramWindow* a, uint nFlags, ShapeLinkingArgs* LinkingArgs) {
        int lParam;
        var wParam = nFlags;
        lParam = (int) LinkingArgs;
        SendWindowMessage((CWnd*)a, 1044u, wParam, lParam);
    }
    internal static unsafe void SendShapeReLinkingBegin(CDiagramWindow* a, uint nFlags, ShapeReLinkingArgs* ReLinkingArgs) {
        int lParam;
        var wParam = nFlags;
        lParam = (int) ReLinkingArgs;
        SendWindowMessage((CWnd*)a, 1045u, wParam, lParam);
    }
    internal static unsafe void SendShapeReLinkingContinue(CDiagramWindow* a, uint nFlags, ShapeReLinkingArgs* ReLinkingArgs) {
        int lParam;
        var wParam = nFlags;
        lParam = (int) ReLinkingArgs;
        SendWindowMessage((CWnd*)a, 1046u, wParam, lParam);
    }
    internal static unsafe void SendShapeReLinkingEnd(CDiagramWindow* a, uint nFlags, ShapeReLinkingArgs* ReLinkingArgs) {
        int lParam;
        var wParam = nFlags;
        lParam = (int) ReLinkingArgs;
        SendWindowMessage((CWnd*)a, 1047u, wParam, lParam);
    }
    /// <summary>
    /// Sends the command type in wParam and the command id in lParam.
    /// </summary>
    internal static unsafe void SendCommand(CDiagramWindow* a, CommandType nType, int commandId) {
        int lParam;
        var wParam = (uint)(int) nType;
        lParam = commandId;
        SendWindowMessage((CWnd*)a, 1028u, wParam, lParam);
    }
    /// <summary>
    /// Returns 1 when the pointer-sized value at offset 8 of the key equals p, and 0 otherwise. All
    /// 23 IsHandleMatch helpers run this same test; they differ only in the key type they accept.
    /// </summary>
    internal static unsafe int IsHandleMatch1(CDiagramModel.ModelHandleKey1* a, void* p) {
        int result;
        if ((void*)(uint) *(int*)((nint)a + 8) == p) {
            result = 1;
        } else {
            result = 0;
        }
        return result;
    }
    internal static unsafe int IsHandleMatch2(CDiagramController.ControllerHandleKey1* a, void* p) {
        int result;
        if ((void*)(uint) *(int*)((nint)a + 8) == p) {
            result = 1;
        } else {
            result = 0;
        }
        return result;
    }
    internal static unsafe int IsHandleMatch3(CDiagramController.ControllerHandleKey2* a, void* p) {
        int result;
        if ((void*)(uint) *(int*)((nint)a + 8) == p) {
            result = 1;
        } else {
            result = 0;
        }
        return result;
    }
    internal static unsafe int IsHandleMatch4(CDiagramController.ControllerHandleKey3* a, void* p) {
        int result;
        if ((void*)(uint) *(int*)((nint)a + 8) == p) {
            result = 1;
        } else {
            result = 0;
        }
        return result;
    }
    internal static unsafe int IsHandleMatch5(CDiagramController.ControllerHandleKey4* a, void* p) {
        int result;
        if ((void*)(uint) *(int*)((nint)a + 8) == p) {
            result = 1;
        } else {
            result = 0;
        }
        return result;
    }
    internal static unsafe int IsHandleMatch6(CDiagramController.ControllerHandleKey5* a, void* p) {
        int result;
        if ((void*)(uint) *(int*)((nint)a + 8) == p) {
            result = 1;
        } else {
            result = 0;
        }
        return result;
    }
    internal static unsafe int IsHandleMatch7(CDiagramController.ControllerHandleKey6* a, void* p) {
        int result;
        if ((void*)(uint) *(int*)((nint)a + 8) == p) {
            result = 1;
        } else {
            result = 0;
        }
        return result;
    }
    internal static unsafe int IsHandleMatch8(CDiagramModel.ModelHandleKey2* a, void* p) {
        int result;
        if ((void*)(uint) *(int*)((nint)a + 8) == p) {
            result = 1;
        } else {
            result = 0;
        }
        return result;
    }
    internal static unsafe int IsHandleMatch9(CDiagramController.ControllerHandleKey7* a, void* p) {
        int result;
        if ((void*)(uint) *(int*)((nint)a + 8) == p) {
            result = 1;
        } else {
            result = 0;
        }
        return result;
    }
    internal static unsafe int IsHandleMatch10(CDiagramController.ControllerHandleKey8* a, void* p) {
        int result;
        if ((void*)(uint) *(int*)((nint)a + 8) == p) {
            result = 1;
        } else {
            result = 0;
        }
        return result;
    }
    internal static unsafe int IsHandleMatch11(CDiagramController.ControllerHandleKey9* a, void* p) {
        int result;
        if ((void*)(uint) *(int*)((nint)a + 8) == p) {
            result = 1;
        } else {
            result = 0;
        }
        return result;
    }
    internal static unsafe int IsHandleMatch12(CDiagramController.ControllerHandleKey10* a, void* p) {
        int result;
        if ((void*)(uint) *(int*)((nint)a + 8) == p) {
            result = 1;
        } else {
            result = 0;
        }
        return result;
    }
    internal static unsafe int IsHandleMatch13(CDiagramController.ControllerHandleKey11* a, void* p) {
        int result;
        if ((void*)(uint) *(int*)((nint)a + 8) == p) {
            result = 1;
        } else {
            result = 0;
        }
        return result;
    }
    internal static unsafe int IsHandleMatch14(CDiagramController.ControllerHandleKey12* a, void* p) {
        int result;
        if ((void*)(uint) *(int*)((nint)a + 8) == p) {
            result = 1;
        } else {
            result = 0;
        }
        return result;
    }
    internal static unsafe int IsHandleMatch15(CDiagramController.ControllerHandleKey13* a, void* p) {
        int result;
        if ((void*)(uint) *(int*)((nint)a + 8) == p) {
            result = 1;
        } else {
            result = 0;
        }
        return result;
    }
    internal static unsafe int IsHandleMatch16(CDiagramController.ControllerHandleKey14* a, void* p) {
        int result;
        if ((void*)(uint) *(int*)((nint)a + 8) == p) {
            result = 1;
        } else {
            result = 0;
        }
        return result;
    }
    internal static unsafe int IsHandleMatch17(CDiagramController.ControllerHandleKey15* a, void* p) {
        int result;
        if ((void*)(uint) *(int*)((nint)a + 8) == p) {
            result = 1;
        } else {
            result = 0;
        }
        return result;
    }
    internal static unsafe int IsHandleMatch18(CDiagramController.ControllerHandleKey16* a, void* p) {
        int result;
        if ((void*)(uint) *(int*)((nint)a + 8) == p) {
            result = 1;
        } else {
            result = 0;
        }
        return result;
    }
    internal static unsafe int IsHandleMatch19(CDiagramController.ControllerHandleKey17* a, void* p) {
        int result;
        if ((void*)(uint) *(int*)((nint)a + 8) == p) {
            result = 1;
        } else {
            result = 0;
        }
        return result;
    }
    internal static unsafe int IsHandleMatch20(CDiagramController.ControllerHandleKey18* a, void* p) {
        int result;
        if ((void*)(uint) *(int*)((nint)a + 8) == p) {
            result = 1;
        } else {
            result = 0;
        }
        return result;
    }
    internal static unsafe int IsHandleMatch21(CDiagramController.ControllerHandleKey19* a, void* p) {
        int result;
        if ((void*)(uint) *(int*)((nint)a + 8) == p) {
            result = 1;
        } else {
            result = 0;
        }
        return result;
    }
    internal static unsafe int IsHandleMatch22(CDiagramController.ControllerHandleKey20* a, void* p) {
        int result;
        if ((void*)(uint) *(int*)((nint)a + 8) == p) {
            result = 1;
        } else {
            result = 0;
        }
        return result;
    }
    internal static unsafe int IsHandleMatch23(CDiagramController.ControllerHandleKey21* a, void* p) {
        int result;
        if ((void*)(uint) *(int*)((nint)a + 8) == p) {
            result = 1;
        } else {
            result = 0;
        }
        return result;
    }
    /// <summary>
    /// Ignores the size type and both dimensions; it calls GetWndFlag and discards the result.
    /// </summary>
    internal static unsafe void HandleWindowSize(CWnd* a, uint nType, int cx, int cy) {
        GetWndFlag(a);
    }
    internal static unsafe int DeleteMenuItem(CMenu *a, uint nPosition, uint nFlags) {
        return DeleteMenu(*(int*)((nint)a + 4), nPosition, nFlags);
    }
    /// <summary>
    /// Gets the system menu handle from the window handle at offset 32 and maps it to a CMenu
    /// object through GetMenuFromHandle.
    /// </summary>
    internal static unsafe CMenu *GetSystemMenuObject(CWnd *a, int bRevert) {
        var result = GetMenuFromHandle(GetSystemMenu(*(int*)((nint)a + 32), bRevert));
        return result;
    }
    /// <summary>
    /// Queues the message with PostMessageW on the window handle at offset 32 and returns its
    /// nonzero-on-success result without waiting for the message to be handled.
    /// </summary>
    internal static unsafe int PostWindowMessage(CWnd* a, uint message, uint wParam, int lParam) {
        return PostMessageW(*(int*)((nint)a + 32), message, wParam, lParam);
    }
    /// <summary>
    /// The printing helpers forward to the Win32 spooling calls on the handle at offset 4. The API
    /// expects StartPrintDoc first, then StartPrintPage and EndPrintPage around each page, then
    /// EndPrintDoc, or AbortPrintDoc to drop the job.
    /// </summary>
    internal static unsafe int AbortPrintDoc(CDC *a) {
        return AbortDoc(*(int*)((nint)a + 4));
    }
    internal static unsafe int EndPrintDoc(CDC *a) {
        return EndDoc(*(int*)((nint)a + 4));
    }
    internal static unsafe int EndPrintPage(CDC *a) {
        return EndPage(*(int*)((nint)a + 4));
    }
    internal static unsafe int StartPrintPage(CDC *a) {
        return StartPage(*(int*)((nint)a + 4));
    }
    internal static unsafe int StartPrintDoc(CDC* a, _DOCINFOW *lpDocInfo) {
        return StartDocW(*(int*)((nint)a + 4), lpDocInfo);
    }
    internal static unsafe void GetClientBounds(CWnd* a, tagRECT *lpRect) {
        GetClientRect(*(int*)((nint)a + 32), lpRect);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool LoadMarkupDocument(CMarkup* a, char* szDoc) {
        bool result;
        *(int*)((nint)a + 44) = 1;
        dvv(a);
        if (szDoc != null) {
            fbs((ATL.HandleWrapper*)((nint)a + 4), szDoc);
        } else {
            ResetEdit((ATL.ed*)((nint)a + 4));
        }
        // Sizes the element list at about one entry per 64 characters plus 8 spare. A
        // 1000-character document needs 1000/64 + 8 = 23 entries. The list grows through dvt only
        // when its size word at offset 8, the same word used by the bounds checks below, is below
        // that number.
        int requiredCount = GetStringLength((ATL.ed*)((nint)a + 4)) / 64 + 8;
        if (*(int*)((nint)a + 12 + 8) < requiredCount) {
            dvt((ElemList*)((nint)a + 12), requiredCount, -1);
        }
        var loaded = false;
        CMarkup.ElemPos *elemPos = null;
        ElemList* elemList = (ElemList*)((nint)a + 12);
        // Element 0 is reset through dvr before parsing. dus(a, 0) returns the root index, which
        // is stored at offset 24 of element 0 only when it is positive.
        if (GetStringLength((ATL.ed*)((nint)a + 4)) != 0) {
            if (0 < *(int*)((nint)elemList + 8)) {
                elemPos = (CMarkup.ElemPos*)*(int*)((nint)elemList + 4);
            } else {
                AfxThrowInvalidArgException();
            }
            dvr(elemPos);
            var rootIndex = dus(a, 0);
            if (rootIndex > 0) {
                if (0 < *(int*)((nint)elemList + 8)) {
                    elemPos = (CMarkup.ElemPos*)*(int*)((nint)elemList + 4);
                } else {
                    AfxThrowInvalidArgException();
                }
                *(int*)((nint)elemPos + 24) = rootIndex;
                loaded = true;
            }
        }
        // On failure, element 0 is reset again and the flag at offset 44 is set back to 1, so a
        // failed load leaves no root index for HasRootElement to find.
        if (!loaded) {
            if (0 < *(int*)((nint)elemList + 8)) {
                elemPos = (CMarkup.ElemPos*)*(int*)((nint)elemList + 4);
            } else {
                AfxThrowInvalidArgException();
            }
            dvr(elemPos);
            *(int*)((nint)a + 44) = 1;
        }
        dvv(a);
        result = loaded;
        return result;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasRootElement(CMarkup* a) {
        CMarkup.ElemPos *elemPos = null;
        if (*((int*)a + 5) != 0) {
            ElemList* elemList = (ElemList*)((nint)a + 12);
            if (0 < *(int*)((nint)elemList + 8)) {
                elemPos = (CMarkup.ElemPos*)*(int*)((nint)elemList + 4);
            } else {
                AfxThrowInvalidArgException();
            }
            if (*(int*)((nint)elemPos + 24) != 0) {
                return true;
            }
        }
        return false;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool RemoveElementNamed(CMarkup* a, char* szName) {
        CMarkup.ElemPos *elemPos = null;
        if (*((int*)a + 5) != 0) {
            var elemIndex = dux(a, *((int*)a + 8), *((int*)a + 9), szName);
            if (elemIndex != 0) {
                ElemList* elemList = (ElemList*)((nint)a + 12);
                if (elemIndex >= 0 && elemIndex < *(int*)((nint)elemList + 8)) {
                    elemPos = (CMarkup.ElemPos*)(*(int*)((nint)elemList + 4) + elemIndex * 32);
                } else {
                    AfxThrowInvalidArgException();
                }
                dvu(a, *(int*)((nint)elemPos + 20), elemIndex, 0);
                return true;
            }
        }
        return false;
    }
}
