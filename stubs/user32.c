/*
 * Stand-in for Windows' user32, which Mono off Windows does not have: the four functions that
 * TailSharpFile declares. Mono's RichTextBox keeps its own redraw and scroll state, so messages
 * are dropped and the scroll position reads as the top.
 */
#include <stdint.h>

intptr_t SendMessage(intptr_t hWnd, int msg, int wParam, intptr_t lParam) {
    return 0;
}

int GetScrollPos(intptr_t hWnd, int nBar) {
    return 0;
}

int SetScrollPos(intptr_t hWnd, int nBar, int nPos, int bRedraw) {
    return 0;
}

int PostMessageA(intptr_t hWnd, int msg, int wParam, int lParam) {
    return 1;
}
