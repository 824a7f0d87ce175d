/*
 * Keeps a markup document and its element tree in raw memory, and gives field access to BPMN
 * shapes, connectors, label properties and GDI+ objects. A CMarkup holds its text at offset 4, an
 * error string at 8, a table of 32-byte elements at 12, and a parse state made of three element
 * indexes at 32, 36 and 40 with a status at 48. The Select methods read index links stored in the
 * elements and move that state through SetParseState. AllocateElementIndex and ReleaseElementIndex
 * change the used count at 44, and SetErrorAndReturnFailure gives back one allocation, so it
 * belongs after an AllocateElementIndex call. ReplaceText rewrites part of the text, and
 * ShiftElementPositions adds a shift to offsets stored in elements along the tree. The rest are
 * fixed-offset getters and setters, archive serializers and GDI+ calls that keep the last failing
 * status.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using ATL;
using BPMN;
using std;
using Gdiplus;

#pragma warning disable 109
internal partial class Module1
{
    /// <summary>
    /// Looks up an element by name through dux, starting from the indexes at offsets 36 and 40, and
    /// selects it. The found element takes the child slot. The index stored at its offset 20
    /// becomes the current slot, and that element's own offset-20 index becomes the parent slot.
    /// Returns false and leaves the state alone when dux returns 0, since index 0 means no element.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool SelectElementByName(CMarkup* a, char* szName)
    {
        CMarkup.ElemPos* pElem = default, pParentElem = default;
        ElemList* pList;

        int iPosParent;
        bool bRet;
        // When no element is current, RemoveElementNamed is called with a null name before the
        // lookup.
        if (*(int*)((nint)a + 36) == 0)
        {
            RemoveElementNamed(a, null);
        }

        int iPos = dux(a, *(int*)((nint)a + 36), *(int*)((nint)a + 40), szName);
        if (iPos != 0)
        {
            pList = (ElemList*)((nint)a + 12);
            // Same bounds check as GetElementAt: an index outside 0..count-1 of the element table
            // throws an invalid-argument exception.
            if (iPos >= 0 && iPos < *(int*)((nint)pList + 8))
                pElem = (CMarkup.ElemPos*)(*(int*)((nint)pList + 4) + iPos * 32);
            else
                AfxThrowInvalidArgException();

            iPosParent = *(int*)((nint)pElem + 20);
            pList = (ElemList*)((nint)a + 12);
            if (iPosParent >= 0 && iPosParent < *(int*)((nint)pList + 8))
                pParentElem = (CMarkup.ElemPos*)(*(int*)((nint)pList + 4) + iPosParent * 32);
            else
                AfxThrowInvalidArgException();

            // The parent's offset-20 index becomes the new parent slot. For example, if the found
            // element is 7, its offset-20 index is 3 and element 3's offset-20 index is 1, the
            // state becomes parent 1, current 3, child 7.
            SetParseState(a, *(int*)((nint)pParentElem + 20), iPosParent, iPos);
            bRet = true;
        }
        else
        {
            bRet = false;
        }
        return bRet;
    }
    /// <summary>
    /// Moves the selection one level down: the current index becomes the parent and the child index
    /// becomes current, with no child left. Only works when something is current and the status at
    /// offset 48 is 1, which SetParseState sets whenever the current index is nonzero.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool SelectMainElement(CMarkup* a)
    {
        bool bRet;
        if (*(int*)((nint)a + 36) != 0 && *(int*)((nint)a + 48) == 1)
        {
            SetParseState(a, *(int*)((nint)a + 36), *(int*)((nint)a + 40), 0);
            bRet = true;
        }
        else
        {
            bRet = false;
        }
        return bRet;
    }
    /// <summary>
    /// Moves the selection one level up. The parent index becomes current and the old current
    /// becomes the child. The parent element's offset-20 index becomes the new parent. Returns
    /// false at the top, where the parent index is 0.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool SelectParentElement(CMarkup* a)
    {
        int iPos;
        bool bRet;
        ElemList* pList;
        CMarkup.ElemPos* pElem = default;
        if (*(int*)((nint)a + 32) != 0)
        {
            iPos = *(int*)((nint)a + 32);
            pList = (ElemList*)((nint)a + 12);
            if (iPos >= 0 && iPos < *(int*)((nint)pList + 8))
                pElem = (CMarkup.ElemPos*)(*(int*)((nint)pList + 4) + iPos * 32);
            else
                AfxThrowInvalidArgException();

            SetParseState(a, *(int*)((nint)pElem + 20), *(int*)((nint)a + 32), *(int*)((nint)a + 36));
            bRet = true;
        }
        else
        {
            bRet = false;
        }
        return bRet;
    }
    /// <summary>
    /// Hands out the next element slot. The used count at offset 44 is the next free index, and the
    /// table capacity is read at offset 20, which is the count field of the element list at 12.
    /// </summary>
    internal static unsafe int AllocateElementIndex(CMarkup* a)
    {
        int iPos;
        int bufferSize = *(int*)((nint)a + 12 + 8);
        // When the table is full it grows by half its used count through dvt: 10 used slots become
        // 15.
        if (*(int*)((nint)a + 44) == bufferSize)
        {
            dvt((ElemList*)((nint)a + 12), *(int*)((nint)a + 44) + *(int*)((nint)a + 44) / 2, -1);
        }
        ++*(int*)((nint)a + 44);
        // Returns the count as it was before the increment. With 10 used, this returns index 10
        // and leaves the count at 11.
        iPos = *(int*)((nint)a + 44) - 1;

        return iPos;
    }
    /// <summary>
    /// Gives back the slot most recently handed out by AllocateElementIndex by decrementing the
    /// used count. Always returns 0.
    /// </summary>
    internal static unsafe int ReleaseElementIndex(CMarkup* a)
    {
        --*(int*)((nint)a + 44);
        int ret = 0;
        return ret;
    }
    /// <summary>
    /// Stores an error message in the string at offset 8, formatted with szName when one is given,
    /// and releases the last allocated element slot. The -1 result is the failure value handed back
    /// to the caller.
    /// </summary>
    internal static unsafe int SetErrorAndReturnFailure(CMarkup* a, char* szError, char* szName)
    {
        if (szName != null)
            fca((HandleWrapper*)((nint)a + 8), szError, (ushort*)szName);
        else
            fbs((HandleWrapper*)((nint)a + 8), szError);
        ReleaseElementIndex(a);
        int ret = -1;
        return ret;
    }
    /// <summary>
    /// Advances *nChar, an index in UTF-16 units, from its current value to the first occurrence of
    /// c or to the terminating zero. The index is written back either way. Returns true only when c
    /// was found. For example, with "ab=c", *nChar 0 and c '=', it ends with *nChar 2 and returns
    /// true. With c 'x' it ends at 4, the length, and returns false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool SkipToCharacter(char* szDoc, int* nChar, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)] char c)
    {
        char* pFirst = (char*)((nint)szDoc + *nChar * 2);
        while (*(ushort*)pFirst != 0 && *(ushort*)pFirst != c)
            pFirst = (char*)((nint)pFirst + (int)(_tclen(pFirst) * 2u));
        *nChar = (int)((nint)pFirst - (nint)szDoc >> 1);
        bool bDiff;
        if (*(ushort*)pFirst == 0)
            bDiff = false;
        else
            bDiff = true;
        return bDiff;
    }
    /// <summary>
    /// Walks the tokens of a start tag with duv and reports whether the attribute szAttrib has a
    /// value. Token 0, the tag name, is never matched. A '&gt;', '/' or '?' token ends the search
    /// with false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool FindAttributeToken(CMarkup* a, CMarkup.TokenPos* token, char* szAttrib)
    {
        int iAttribValMatched = 0, iCount = 0;

        char cToken;
        bool bFound = false;
        while (duv(token))
        {
            // Tokens whose flag byte at offset 16 is zero are checked for end characters and
            // attribute names. Flagged tokens are only checked as the value of a matched name.
            if (*(byte*)((nint)token + 16) == 0)
            {
                cToken = GetTextChar((ATL.ed*)((nint)a + 4), *(int*)token);
                if (cToken == '>' || cToken == '/' || cToken == '?')
                    break;
                if (cToken != '=' && iAttribValMatched == 0 && iCount != 0)
                {
                    // A null or empty szAttrib asks only whether the tag has any attribute, so the
                    // first non-'=' token after the name is enough to return true.
                    if (szAttrib == null || *(ushort*)szAttrib == 0)
                    {
                        bFound = true;
                        break;
                    }

                    if (dvp(token, szAttrib))
                    {
                        iAttribValMatched = iCount;
                    }
                }
            }
            else if (iAttribValMatched != 0 && iCount == iAttribValMatched + 2)
            {
                bFound = true;
                break;
            }
            ++iCount;
        }
        return bFound;
    }
    /// <summary>
    /// Replaces nReplace characters at nLeft in the document text with the contents of csInsert.
    /// Both arguments are first clamped to the text, so out-of-range values never address memory
    /// outside the string.
    /// </summary>
    internal static unsafe void ReplaceText(CMarkup* a, int nLeft, int nReplace, HandleWrapper* csInsert)
    {
        int nLen = GetStringLength((ATL.ed*)((nint)a + 4));
        char* buff;
        int nPos;
        int nInsertLen = GetStringLength((ATL.ed*)csInsert);

        // nLeft is clamped to 0..nLen, and nReplace is clamped to 0..nLen-nLeft, so the replaced
        // span never runs past the end.
        nLeft = nLeft < nLen ? nLeft : nLen;
        if (nLeft < 0)
            nLeft = 0;

        nReplace = nReplace < nLen - nLeft ? nReplace : nLen - nLeft;
        if (nReplace < 0)
            nReplace = 0;
        // New length. For example, nLen 10, nLeft 3, nReplace 2 and an insert of 4 characters give
        // 12.
        nPos = nInsertLen + nLen - nReplace;

        buff = GetEditBuffer((ATL.ed*)((nint)a + 4), nPos);
        // The tail after the replaced span moves first, so the insert can then be copied over the
        // freed room without losing text. In the example, the 5 characters at 5..9 move to 7..11.
        // All sizes are in 2-byte units.
        if (nLeft + nReplace < nLen)
            memmove((void*)((nint)buff + (nLeft + nInsertLen) * 2), (void*)((nint)buff + (nLeft + nReplace) * 2), (uint)((nLen - nLeft - nReplace) * 2));
        CopyMemory((void*)((nint)buff + nLeft * 2), (void*)GetStringBuffer((ATL.ed*)csInsert), (uint)(nInsertLen * 2));

        // The stored length is set to the new total only after both copies are done.
        SetEditCount((ATL.ed*)((nint)a + 4), nPos);
    }
    /// <summary>
    /// Adds nShift to the offsets stored in elements reached by walking the tree forward from iPos.
    /// The walk goes to the first child (offset 24), else the next sibling (offset 28), else up the
    /// offset-20 links to the first ancestor that has a next sibling, and it stops at index 0.
    /// </summary>
    internal static unsafe void ShiftElementPositions(CMarkup* a, int iPos, int nShift, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bAfterPos)
    {
        ElemList* pList = (ElemList*)((nint)a + 12);
        // iEndPos starts as the offset-20 index of the start element. Each time the walk climbs
        // onto it, it is replaced by that element's own offset-20 index, so the walk continues
        // past each enclosing element in turn.
        int iEndPos = *(int*)((nint)GetElementAt(pList, iPos) + 20);
        bool bAfterPosTemp = bAfterPos;
        while (iPos != 0)
        {
            bool bReachedEnd = false;
            if (iPos == iEndPos)
            {
                iEndPos = *(int*)((nint)GetElementAt(pList, iPos) + 20);
                bReachedEnd = true;
            }
            // The start element's children are entered only when bAfterPos is false. bAfterPosTemp
            // is cleared after the first step, so the children of later elements are always
            // visited.
            if (!bReachedEnd && !bAfterPosTemp && *(int*)((nint)GetElementAt(pList, iPos) + 24) != 0)
            {
                iPos = *(int*)((nint)GetElementAt(pList, iPos) + 24);
            }
            else if (*(int*)((nint)GetElementAt(pList, iPos) + 28) != 0)
            {
                iPos = *(int*)((nint)GetElementAt(pList, iPos) + 28);
            }
            else
            {
                while (true)
                {
                    iPos = *(int*)((nint)GetElementAt(pList, iPos) + 20);
                    if (iPos == 0 || iPos == iEndPos)
                        break;
                    if (*(int*)((nint)GetElementAt(pList, iPos) + 28) != 0)
                    {
                        iPos = *(int*)((nint)GetElementAt(pList, iPos) + 28);
                        break;
                    }
                }
            }
            bAfterPosTemp = false;
            // Elements the walk climbs back onto only get their end offsets moved, because their
            // start lies before the edit. Every other visited element gets both its start and end
            // offsets moved.
            if (iPos != iEndPos)
            {
                OffsetElementStart(GetElementAt(pList, iPos), nShift);
            }
            OffsetElementEnd(GetElementAt(pList, iPos), nShift);
        }
    }
    /// <summary>
    /// Returns the element at nIndex in a table of 32-byte entries, whose base pointer is at offset
    /// 4 and whose count is at offset 8. Any index outside 0..count-1 throws an invalid-argument
    /// exception instead of returning.
    /// </summary>
    internal static unsafe CMarkup.ElemPos* GetElementAt(ElemList* a, int nIndex)
    {
        CMarkup.ElemPos* pElem = default;

        if (nIndex >= 0 && nIndex < *(int*)((nint)a + 8))
            pElem = (CMarkup.ElemPos*)(*(int*)((nint)a + 4) + nIndex * 32);
        else
            AfxThrowInvalidArgException();

        return pElem;
    }
    /// <summary>
    /// Adds n to the two start offsets of an element, the ints at offsets 0 and 4.
    /// </summary>
    internal static unsafe void OffsetElementStart(CMarkup.ElemPos* a, int n)
    {
        *(int*)a += n;
        *(int*)((nint)a + 4) += n;
    }
    internal static unsafe void CopyCharacter(char* _Pc1, char* _Cpc2)
    {
        *(ushort*)_Pc1 = *(ushort*)_Cpc2;
    }
    /// <summary>
    /// Adds n to the two end offsets of an element, the ints at offsets 8 and 12.
    /// </summary>
    internal static unsafe void OffsetElementEnd(CMarkup.ElemPos* a, int n)
    {
        *(int*)((nint)a + 8) += n;
        *(int*)((nint)a + 12) += n;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsLastElement(CMarkup.ElemPos* a)
    {
        // True when the int at offset 4 is exactly one more than the int at offset 8, for example
        // 12 and 11.
        return (byte)(*(int*)((nint)a + 4) == *(int*)((nint)a + 8) + 1 ? 1 : 0) != 0;
    }
    /// <summary>
    /// Always reports one unit, so text walkers such as SkipToCharacter step one UTF-16 unit at a
    /// time.
    /// </summary>
    internal static unsafe uint _tclen(char* _Cpc)
    {
        return 1u;
    }
    /// <summary>
    /// Sets up a token cursor over sz: the position ints are 0 and -1, the length 0, the flag byte
    /// at 16 cleared, and the text pointer stored as a 32-bit value at offset 12.
    /// </summary>
    internal static unsafe CMarkup.TokenPos* InitTokenPosition(CMarkup.TokenPos* a, char* sz)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = -1;
        *(int*)((nint)a + 8) = 0;
        *(sbyte*)((nint)a + 16) = 0;
        *(int*)((nint)a + 12) = (int)sz;
        return a;
    }
    /// <summary>
    /// Zeroes all eight ints, the full 32 bytes of an element entry, which leaves every link at
    /// index 0, meaning none.
    /// </summary>
    internal static unsafe void ResetElementPosition(CMarkup.ElemPos* a)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
        *(int*)((nint)a + 12) = 0;
        *(int*)((nint)a + 16) = 0;
        *(int*)((nint)a + 20) = 0;
        *(int*)((nint)a + 24) = 0;
        *(int*)((nint)a + 28) = 0;
    }
    internal static unsafe CMarkup.ElemPos* CreateEmptyElementPosition(CMarkup.ElemPos* a)
    {
        ResetElementPosition(a);
        return a;
    }

    /// <summary>
    /// Stores the parent, current and child indexes at offsets 32, 36 and 40. The status at 48
    /// becomes 1 when an element is current and 0 when iPos is 0, which is the status
    /// SelectMainElement checks.
    /// </summary>
    internal static unsafe void SetParseState(CMarkup* a, int iPosParent, int iPos, int iPosChild)
    {
        *(int*)((nint)a + 32) = iPosParent;
        *(int*)((nint)a + 36) = iPos;
        *(int*)((nint)a + 40) = iPosChild;
        int nStatus;
        if (iPos == 0)
            nStatus = 0;
        else
            nStatus = 1;
        int nMapped = nStatus;
        *(int*)((nint)a + 48) = nMapped;
    }
    /// <summary>
    /// Zeroes all three indexes and the status. ClearXmlSelection is similar but keeps the parent
    /// index at offset 32.
    /// </summary>
    internal static unsafe void ClearParseState(CMarkup* a)
    {
        *(int*)((nint)a + 32) = 0;
        *(int*)((nint)a + 36) = 0;
        *(int*)((nint)a + 40) = 0;
        *(int*)((nint)a + 48) = 0;
    }

    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe NativeCounter* CopyElementOffset(NativeCounter* a, NativeCounter* src)
    {
        *(int*)a = 0;
        // The target is zeroed before dwc receives only the first int of src.
        dwc(a, *(int*)src);
        return a;
    }

    /// <summary>
    /// Streams an element table through an archive. When IsArchiveLoading returns nonzero, the
    /// count at offset 8 is written. Otherwise a count is read and the table resized to it with dvt
    /// before the raw entries are transferred.
    /// </summary>
    internal static unsafe void SerializeElements(ElemList* a, CArchive* b)
    {
        SerializePreviewObject((CObject*)a, b);
        if (IsArchiveLoading(b) != 0)
        {
            WriteArchiveUint(b, (uint)(*(int*)((nint)a + 8)));
        } else
        {
            uint nUpperBound;
            nUpperBound = ReadArchiveUint(b);
            dvt(a, (int)nUpperBound, -1);
        }
        SerializeElementArray(b, (CMarkup.ElemPos*)(*(int*)((nint)a + 4)), *(int*)((nint)a + 8));
    }
    internal static unsafe void SerializeElementArray(CArchive* ar, CMarkup.ElemPos* pElements, int nCount)
    {
        uint i, j, chunk;
        CMarkup.ElemPos* p;
        uint uiCount;
        CMarkup.ElemPos* pElms;
        int flag;
        // A nonzero count with a null array throws. A zero count with any pointer transfers
        // nothing.
        if (nCount != 0 && pElements == null)
            flag = 0;
        else
            flag = 1;
        int cond = flag;
        if (cond == 0)
            AfxThrowInvalidArgException();
        // Entries go through the archive as raw 32-byte blocks. The direction is chosen by
        // IsArchiveLoading the same way as in SerializeElements: nonzero writes and zero reads.
        if (IsArchiveLoading(ar) != 0)
        {
            uiCount = (uint)nCount;
            pElms = pElements;
            while (uiCount > 0u)
            {
                uint chunk1;
                // Chunks hold at most 67108863 entries, so chunk*32, at most 2147483616 bytes,
                // stays within a 32-bit signed size. For example, 100 entries go in one 3200-byte
                // block.
                if (uiCount < 0x3FFFFFF)
                    chunk1 = uiCount;
                else
                    chunk1 = 67108863u;
                chunk = chunk1;
                WriteArchiveBuffer(ar, (void*)pElms, chunk * 32u);
                uiCount = uiCount - chunk;
                pElms = (CMarkup.ElemPos*)((nint)pElms + (int)(chunk * 32));
            }
        }
        else
        {
            i = (uint)nCount;
            p = pElements;
            while (i > 0u)
            {
                uint chunk1;
                if (i < 0x3FFFFFF)
                    chunk1 = i;
                else
                    chunk1 = 67108863u;
                j = chunk1;
                ReadExact(ar, (void*)p, j * 32u);
                i = i - j;
                p = (CMarkup.ElemPos*)((nint)p + (int)(j * 32));
            }
        }
    }
    internal static unsafe CRuntimeClass* GetPrintPreviewRuntimeClass()
    {
        CRuntimeClass* pRuntimeClass = GetRuntimeClassView();
        return pRuntimeClass;
    }
    internal static unsafe AFX_MSGMAP* GetPrintPreviewMessageMap(CViewPrintPreview* a)
    {
        AFX_MSGMAP* ret = dwq();
        return ret;
    }

    internal static unsafe void PreparePrintPreviewDocument(CViewPrintPreview* a, CDC* pDC)
    {
        CDocument* pDoc = GetViewDocument((CView*)a);
    }
    internal static unsafe void OnPrintPreviewPrepare(CViewPrintPreview* a, CDC* pDC, CPrintInfo* pInfo)
    {
    }
    internal static unsafe void OnPrintPreviewEndPrint(CViewPrintPreview* a, CDC* pDC, CPrintInfo* pInfo)
    {
    }
    /// <summary>
    /// Reads the document pointer stored at offset 84 of the view.
    /// </summary>
    internal static unsafe CDocument* GetViewDocument(CView* a)
    {
        return (CDocument*)(*(int*)((nint)a + 84));
    }
    /// <summary>
    /// The XMLUtil is handled as a CMarkup at the same address, so every XML helper here forwards
    /// to the markup routines.
    /// </summary>
    internal static unsafe XMLUtil* InitializeXmlUtility(XMLUtil* a)
    {
        dze((CMarkup*)a);
        return a;
    }
    internal static unsafe void ReleaseXmlUtility(XMLUtil* a)
    {
        dvy((CMarkup*)a);
    }
    internal static unsafe void LoadXmlText(XMLUtil* a, char* xmlText)
    {
        LoadMarkupDocument((CMarkup*)a, xmlText);
    }
    /// <summary>
    /// Clears the current selection, then calls RemoveElementNamed with a null name. The parent
    /// index at offset 32 is left as it was.
    /// </summary>
    internal static unsafe void ResetXmlUtility(XMLUtil* a)
    {
        ClearXmlSelection((CMarkup*)a);
        RemoveElementNamed((CMarkup*)a, null);
    }
    internal static unsafe void SetVerticalSpacing(CODOrientationProperties* a, int nVertSpacing)
    {
        *(int*)((nint)a + 40) = nVertSpacing;
    }
    internal static unsafe void SetHorizontalSpacing(CODOrientationProperties* a, int nHorzSpacing)
    {
        *(int*)((nint)a + 36) = nHorzSpacing;
    }
    internal static unsafe void SetStrikeout(CODFontProperties* a, int bStrikeout)
    {
        *(int*)((nint)a + 64) = bStrikeout;
    }
    internal static unsafe void SetTategaki(CODFontProperties* a, int bTategaki)
    {
        *(int*)((nint)a + 72) = bTategaki;
    }
    internal static unsafe int GetVerticalSpacing(CODOrientationProperties* a)
    {
        return *(int*)((nint)a + 40);
    }
    internal static unsafe int GetHorizontalSpacing(CODOrientationProperties* a)
    {
        return *(int*)((nint)a + 36);
    }
    internal static unsafe OD_CONTROL_POINT GetControlPoint(CODOrientationProperties* a)
    {
        return (OD_CONTROL_POINT)(*(int*)((nint)a + 32));
    }
    /// <summary>
    /// Fetches property 60 of the component through GetComponentProperty and treats the result as
    /// orientation properties.
    /// </summary>
    internal static unsafe CODOrientationProperties* GetOrientationProperties(CODLabelComponent* a)
    {
        return (CODOrientationProperties*)GetComponentProperty((CODComponent*)a, 60, 0);
    }
    internal static unsafe int GetFontTategaki(CODFontProperties* a)
    {
        return *(int*)((nint)a + 72);
    }
    internal static unsafe int GetFontStrikeout(CODFontProperties* a)
    {
        return *(int*)((nint)a + 64);
    }
    internal static unsafe int GetLineStartValue(CODLineProperties* a)
    {
        return *(int*)((nint)a + 56);
    }
    internal static unsafe int GetLineEndValue(CODLineProperties* a)
    {
        return *(int*)((nint)a + 52);
    }
    internal static unsafe int GetLineOffsetValue(CODLineProperties* a)
    {
        return *(int*)((nint)a + 40);
    }
    /// <summary>
    /// Zeroes the current and child indexes and the status, but not the parent index at offset 32.
    /// </summary>
    internal static unsafe void ClearXmlSelection(CMarkup* a)
    {
        *(int*)((nint)a + 36) = 0;
        *(int*)((nint)a + 40) = 0;
        *(int*)((nint)a + 48) = 0;
    }
    /// <summary>
    /// Sets an attribute on the element at offset 36, the current index of the parse state.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool SetAttributeAtSelection(CMarkup* a, char* szAttrib, char* szValue)
    {
        return dvc(a, *(int*)((nint)a + 36), szAttrib, szValue);
    }
    /// <summary>
    /// AddElementWithData and AddChildElementWithData both call dvj and differ only in its last
    /// flag, false here and true in the child variant.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AddElementWithData(CMarkup* a, char* szName, char* szData)
    {
        return dvj(a, szName, szData, false, false);
    }
    /// <summary>
    /// Same as SetAttributeAtSelection but targets the index at offset 40, which SetParseState
    /// fills with its iPosChild argument.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool SetAttributeAtParent(CMarkup* a, char* szAttrib, char* szValue)
    {
        return dvc(a, *(int*)((nint)a + 40), szAttrib, szValue);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AddChildElementWithData(CMarkup* a, char* szName, char* szData)
    {
        return dvj(a, szName, szData, false, true);
    }
    internal static unsafe CRuntimeClass* GetCommonRuntimeClass()
    {
        CRuntimeClass* pRuntimeClass = ely();
        return pRuntimeClass;
    }
    internal static unsafe void ReleaseMetafileComponent(CBPMNMetafileComponent* a)
    {
        ResetMetafileComponent((CODMetafileComponent*)a);
    }
    internal static unsafe int GetActivityFlags(CBPMNActivity* a)
    {
        int ret = *(int*)((nint)a + 620);
        return ret;
    }
    internal static unsafe void SetActivityFlags(CBPMNActivity* a, int flags)
    {
        *(int*)((nint)a + 620) = flags;
    }
    /// <summary>
    /// The base is moved back by 4 and forward by 4 again, so emk, the shape serializer, gets the
    /// activity's own address. After the shape data, the ints at offsets 620 and 624 are written by
    /// value when IsArchiveLoading returns nonzero, and read by reference otherwise.
    /// </summary>
    internal static unsafe void SerializeActivity(CBPMNActivity* a, CArchive* ar)
    {
        nint pBase = (nint)a - 4;
        emk((CBPMNShape*)(pBase + 4), ar);
        if (IsArchiveLoading(ar) != 0)
        {
            SerializeInt(ar, *(int*)(pBase + 620));
            SerializeInt(ar, *(int*)(pBase + 624));
        } else
        {
            SerializeIntReference(ar, (int*)(pBase + 620));
            SerializeIntReference(ar, (int*)(pBase + 624));
        }
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsActivityExpanded(CBPMNActivity* a)
    {
        bool ret = *(byte*)((nint)a + 629) != 0;
        return ret;
    }
    internal static unsafe void SetActivityExpanded(CBPMNActivity* a, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool expand)
    {
        *(bool*)((nint)a + 629) = expand;
    }
    internal static unsafe void SetActivityLooping(CBPMNActivity* a, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool expand)
    {
        *(bool*)((nint)a + 628) = expand;
    }
    internal static unsafe void ResetActivityExpansion(CBPMNActivity* a)
    {
        dzz(a, false);
    }
    /// <summary>
    /// Stores the new focus-rectangle flag at offset 597 and returns the value it replaced, so a
    /// caller can restore it later.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ExchangeFocusRectShown(CBPMNShape* a, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bShowFocusRect)
    {
        bool ret;
        bool fRet = *(byte*)((nint)a + 597) != 0;
        *(bool*)((nint)a + 597) = bShowFocusRect;
        ret = fRet;
        return ret;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsFocusRectShown(CBPMNShape* a)
    {
        bool ret = *(byte*)((nint)a + 597) != 0;
        return ret;
    }
    /// <summary>
    /// Always returns false and ignores canMove.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CanMoveShape(CBPMNShape* a, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool canMove)
    {
        bool ret = false;
        return ret;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsShapeSelectable(CBPMNShape* a)
    {
        bool ret = false;
        return ret;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsShapeResizable(CBPMNShape* a)
    {
        bool ret = false;
        return ret;
    }
    internal static unsafe void SetShapeTategaki(CBPMNShape* a, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bTategaki)
    {
    }
    /// <summary>
    /// Writes offset 388, the byte IsShapeShowing reads. IsShapeVisible and SetShapeVisible use a
    /// separate byte at 604.
    /// </summary>
    internal static unsafe void SetShapeShowFlag(CBPMNShape* a, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bShow)
    {
        *(bool*)((nint)a + 388) = bShow;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsShapeVisible(CBPMNShape* a)
    {
        bool ret = *(byte*)((nint)a + 604) != 0;
        return ret;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsShapeShowing(CBPMNShape* a)
    {
        bool ret = *(byte*)((nint)a + 388) != 0;
        return ret;
    }
    internal static unsafe void SetShapeVisible(CBPMNShape* a, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bVisible)
    {
        *(bool*)((nint)a + 604) = bVisible;
    }
    /// <summary>
    /// Grows the rectangle outward by a separate amount on each side. For example, (10,10,20,20)
    /// with 1,2,3,4 becomes (9,8,23,24).
    /// </summary>
    internal static unsafe void InflateRectBy(CRect* a, int l, int t, int r, int b)
    {
        *(int*)a -= l;
        *(int*)((nint)a + 4) -= t;
        *(int*)((nint)a + 8) += r;
        *(int*)((nint)a + 12) += b;
    }

    /// <summary>
    /// Passes the address of i so ebc can store into it. SerializeInt passes the value instead.
    /// </summary>
    internal static unsafe CArchive* SerializeIntReference(CArchive* a, int* i)
    {
        return ebc(a, i);
    }
    internal static unsafe CArchive* SerializeInt(CArchive* a, int i)
    {
        return ebd(a, i);
    }
    internal static unsafe int DrawPolygon(CDC* a, tagPOINT* lpPoints, int nCount)
    {
        // Draws on the device-context handle stored at offset 4 of the CDC.
        return Polygon(*(int*)((nint)a + 4), lpPoints, nCount);
    }
    /// <summary>
    /// Calls the flat GDI+ API with the native graphics handle at offset 0. A non-Ok status is also
    /// kept at offset 4 as the object's last status. The two wrappers below follow the same
    /// pattern.
    /// </summary>
    internal static unsafe Gdiplus.Status DrawPolygonChecked(Gdiplus.Graphics* a, Gdiplus.Pen* pen, Gdiplus.Point* points, int count)
    {
        Gdiplus.Status Result;
        Gdiplus.Status lastResult = GdipDrawPolygonI(*(int*)a, *(int*)pen, points, count);
        if (lastResult != Gdiplus.Status.Ok)
        {
            *(int*)((nint)a + 4) = (int)lastResult;
            Result = lastResult;
        }
        else
        {
            Result = Gdiplus.Status.Ok;
        }

        return Result;
    }
    internal static unsafe Gdiplus.Status SetPageUnitChecked(Gdiplus.Graphics* a, Gdiplus.Unit unit)
    {
        Gdiplus.Status Result;
        Gdiplus.Status lastResult = GdipSetPageUnit(*(int*)a, unit);
        if (lastResult != Gdiplus.Status.Ok)
        {
            *(int*)((nint)a + 4) = (int)lastResult;
            Result = lastResult;
        }
        else
        {
            Result = Gdiplus.Status.Ok;
        }

        return Result;
    }
    internal static unsafe Gdiplus.Status SetSmoothingModeChecked(Gdiplus.Graphics* a, Gdiplus.SmoothingMode smoothingMode)
    {
        Gdiplus.Status Result;
        Gdiplus.Status lastResult = GdipSetSmoothingMode(*(int*)a, smoothingMode);
        if (lastResult != Gdiplus.Status.Ok)
        {
            *(int*)((nint)a + 4) = (int)lastResult;
            Result = lastResult;
        }
        else
        {
            Result = Gdiplus.Status.Ok;
        }

        return Result;
    }
    internal static unsafe void DeleteGraphicsObject(Gdiplus.Graphics* a)
    {
        GdipDeleteGraphics(*(int*)a);
    }
    internal static unsafe int GetComponentFlags3(CODComponent* a)
    {
        return *(int*)((nint)a + 172);
    }
    internal static unsafe CRuntimeClass* GetOrderRuntimeClass()
    {
        CRuntimeClass* pRuntimeClass = ely();
        return pRuntimeClass;
    }
    internal static unsafe void SetShapeRuler(CBPMNShape* a, IODRuler* pIRuler)
    {
    }

    internal static unsafe void SetShapeFlags(CBPMNShape* a, int flags)
    {
    }
    internal static unsafe void ResetShape(CBPMNShape* a)
    {
    }
    internal static unsafe CRuntimeClass* GetShapeRuntimeClass()
    {
        CRuntimeClass* pRuntimeClass = ely();
        return pRuntimeClass;
    }
    internal static unsafe void ResetArtifactGroup(CBPMNArtifactGroup* a)
    {
        ecw(a, false);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsConnectingDefault(CBPMNConnecting* a)
    {
        bool ret = false;
        return ret;
    }
    internal static unsafe void SetConnectingTategaki(CBPMNConnecting* a, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bTategaki)
    {
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsConnectingVisible(CBPMNConnecting* a)
    {
        return *(byte*)((nint)a + 408) != 0;
    }
    internal static unsafe void SetConnectingVisible(CBPMNConnecting* a, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bVisible)
    {
        *(bool*)((nint)a + 408) = bVisible;
    }
    internal static unsafe void ResetConnecting(CBPMNConnecting* a)
    {
    }
    internal static unsafe void SetConnectingColor(CBPMNConnecting* a, uint colorRef)
    {
    }

    internal static unsafe void ClearConnectingState(CBPMNConnecting* a)
    {
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsConnectingFlagSet(CBPMNConnecting* a)
    {
        bool ret = *(byte*)((nint)a + 409) != 0;
        return ret;
    }
    internal static unsafe void SetConnectingFlag(CBPMNConnecting* a, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bShow)
    {
        *(bool*)((nint)a + 409) = bShow;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsConnectingEnabled(CBPMNConnecting* a)
    {
        bool ret = true;
        return ret;
    }
    internal static unsafe CRuntimeClass* GetLinkRuntimeClass()
    {
        CRuntimeClass* pRuntimeClass = GetRuntimeClassPort();
        return pRuntimeClass;
    }
    /// <summary>
    /// Writes the link component through WriteLinkArchive, then the byte at offset 408. It is
    /// passed by value when IsArchiveLoading returns nonzero, and by reference otherwise.
    /// </summary>
    internal static unsafe void SerializeConnecting(CBPMNConnecting* a, CArchive* ar)
    {
        nint pBase = (nint)a - 4;
        WriteLinkArchive((CODLinkComponent*)(pBase + 4), ar);
        if (IsArchiveLoading(ar) != 0)
        {
            ebd(ar, *(byte*)(pBase + 408) != 0);
        } else
        {
            ebc(ar, (bool*)(pBase + 408));
        }
    }
    internal static unsafe int GetConnectingStyle(CBPMNConnecting* a)
    {
        nint pBase = (nint)a - 4;
        // Returns 1 only when both the byte at offset 408 and the byte at offset 409 are zero, and
        // 0 when either is set.
        int ret = ((*(byte*)(pBase + 408) == 0) && (*(byte*)(pBase + 409) == 0)) ? 1 : 0;
        return ret;
    }
    /// <summary>
    /// Picks the style routine by type and subtype. Type 0 accepts subtypes 0 to 2 and type 2
    /// accepts 0 to 3. Type 1 ignores subtype. Any other combination changes nothing.
    /// </summary>
    internal static unsafe void ApplyConnectingStyle(CBPMNConnecting* a, int type, int subtype)
    {
        switch (type)
        {
            case 0:
            switch (subtype)
            {
                case 0:
                eef(a);
                break;
                case 1:
                eeg(a);
                break;
                case 2:
                eeh(a);
                break;
            }
            break;
            case 1:
            eei(a);
            break;
            case 2:
            switch (subtype)
            {
                case 0:
                eej(a);
                break;
                case 1:
                eel(a);
                break;
                case 2:
                eek(a);
                break;
                case 3:
                eem(a);
                break;
            }
            break;
        }
    }
    /// <summary>
    /// Prepares a buffer of _Capacity 4-byte items. The begin, last and end pointers at offsets 12,
    /// 16 and 20 are zeroed first, so a zero capacity returns false with an empty buffer.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool InitializeBuffer(std.mu* a, uint _Capacity)
    {
        *(int*)((nint)a + 12) = 0;
        *(int*)((nint)a + 16) = 0;
        *(int*)((nint)a + 20) = 0;
        uint _Newcapacity;
        bool Result;
        if (_Capacity == 0u)
        {
            Result = false;
        }
        else
        {
            // 1073741823 is the largest count whose size in bytes, count*4, fits in 32 bits. A
            // larger request goes to efo instead of allocating.
            _Newcapacity = 1073741823u;
            if (_Newcapacity == 0u)
                _Newcapacity = 1u;

            if (_Newcapacity < _Capacity)
            {
                efo();
            }
            else
            {
                *(int*)((nint)a + 12) = (int)egc(_Capacity, null);
                *(int*)((nint)a + 16) = *(int*)((nint)a + 12);
                *(int*)((nint)a + 20) = *(int*)((nint)a + 12) + (int)_Capacity * 4;
            }

            Result = true;
        }

        return Result;
    }
}
