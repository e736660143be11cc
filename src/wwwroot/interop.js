// JS side of ContextMenuService and DomHelper.
export function getBoundingClientRect(elementId) {
    return document.getElementById(elementId).getBoundingClientRect();
}
