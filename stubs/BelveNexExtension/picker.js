// Stand-in for the BelveNex browser extension, which is not in this repository: the page side of element picking
// in Chromium, written from what SeleniumAdapter expects of it. BeginSelection sets top.localStorage
// 'belvenexSelected' to undefined and posts {action: 'belvenex-enable-selection', mode} to the top window; from
// then on this script, in every frame, outlines the element under the mouse and, on a click, writes the clicked
// element to top.localStorage 'belvenexSelected' as the JSON that LocatedElement reads: id, name, tag, textContent,
// path (the frame path FindElements takes: from the top document down, each frame's id or else its 1-based index
// among the document's visible frames ordered by position), matchNo (1-based) and matches (among the elements of
// its document with its tag and its id, name and text where these are not blank, as FindElements compares them)
// and attributes. RemoveJs posts {action: 'belvenex-disable-selection'}, which stops it.
// Each frame passes the two messages on to its frames; a pick in a frame goes up to the top through its parents,
// each adding the frame's step to the path.
'use strict';

let mode = null;
const box = document.createElement('div');
box.style.cssText = 'position: fixed; z-index: 2147483647; pointer-events: none; outline: 2px solid blue;';

addEventListener('message', event => {
  const data = event.data;
  if (!data || typeof data !== 'object') return;
  if (data.action === 'belvenex-enable-selection') {
    enable(data.mode);
    passOn(data);
  } else if (data.action === 'belvenex-disable-selection') {
    disable();
    passOn(data);
  } else if (data.action === 'belvenex-selected') {
    const step = frameStep(event.source);
    if (step === null) return;
    data.element.path = data.element.path ? step + '/' + data.element.path : step;
    report(data.element);
  }
});

function enable(selectionMode) {
  mode = selectionMode;
  box.style.display = 'none';
  document.documentElement.appendChild(box);
  addEventListener('mousemove', outline, true);
  addEventListener('click', pick, true);
}

function disable() {
  mode = null;
  box.remove();
  removeEventListener('mousemove', outline, true);
  removeEventListener('click', pick, true);
}

function passOn(data) {
  for (let i = 0; i < frames.length; i++) frames[i].postMessage(data, '*');
}

// The element the mode picks at the mouse (as the plug-in's own picking script for Edge's IE mode does).
function target(element) {
  switch (mode) {
    case 'Tables': return element.closest('table');
    case 'Checkboxes': return element.closest('input[type=checkbox]');
    case 'ListItems': return element.closest('select');
    case 'MenuItems': {
      const menu = element.closest('nav') || element.closest('div');
      const items = menu && menu.tagName === 'NAV' ? ['A', 'UL', 'OL', 'DIV'] : ['A', 'UL', 'OL'];
      return menu && [...menu.children].some(child => items.includes(child.tagName)) ? menu : null;
    }
    default: return element;
  }
}

function outline(event) {
  const element = target(event.target);
  if (!element) return void (box.style.display = 'none');
  const rect = element.getBoundingClientRect();
  Object.assign(box.style, {
    display: 'block', left: rect.left + 'px', top: rect.top + 'px', width: rect.width + 'px', height: rect.height + 'px'
  });
}

function pick(event) {
  event.preventDefault();
  event.stopImmediatePropagation();
  const element = target(event.target);
  if (element) report(describe(element));
}

function describe(element) {
  const id = element.id, name = element.getAttribute('name'), text = element.textContent;
  const same = [...document.getElementsByTagName(element.tagName)].filter(other => other !== box
    && (!id.trim() || other.id === id)
    && (!name || !name.trim() || other.getAttribute('name') === name)
    && (!text.trim() || other.textContent.toUpperCase() === text.toUpperCase()));
  const attributes = {};
  for (const attribute of element.attributes) attributes[attribute.name] = attribute.value;
  return {
    id, name, tag: element.localName, textContent: text, path: '',
    matchNo: same.indexOf(element) + 1, matches: same.length, attributes
  };
}

function report(element) {
  if (window === top) localStorage.setItem('belvenexSelected', JSON.stringify(element));
  else parent.postMessage({ action: 'belvenex-selected', element }, '*');
}

// The step of the frame showing the given window in the frame path: its id, or else its 1-based index among the
// visible frames of this document ordered by position, top to bottom then left to right (as
// SeleniumDriverWrapper counts them); null if no frame of this document shows it.
function frameStep(source) {
  const all = [...document.getElementsByTagName('iframe'), ...document.getElementsByTagName('frame')];
  const frame = all.find(each => each.contentWindow === source);
  if (!frame) return null;
  if (frame.id.trim()) return frame.id;
  const at = each => {
    const rect = each.getBoundingClientRect();
    return { x: Math.round(rect.left), y: Math.round(rect.top), shown: Math.round(rect.width) && Math.round(rect.height) };
  };
  const shown = all.filter(each => at(each).shown).sort((a, b) => at(a).y - at(b).y || at(a).x - at(b).x);
  return String(shown.indexOf(frame) + 1);
}
