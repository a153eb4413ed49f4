// Shared scripts of the back office (included as /js/common.js). Paths are relative to the calling page.

// Row colour saved by the lists' onmouseover and restored by onmouseout.
var currentcolor = '';

// Top menu: shows the left menu of an admin language/area (T_AdminMenu ID).
function Redirect(id) {
    parent.leftFrame.location.href = 'Left.aspx?LanguageID=' + id;
}

// Left admin menu: opens an admin page (T_AdminMenu.URL) in the main frame.
function Redirect2(url) {
    if (url != '') parent.main.location.href = url;
}

// Left site-column menu: opens the column's admin page (T_SysPageType.adminPage) for that column.
function URL(page, cateID) {
    if (page != '') parent.main.location.href = page + (page.indexOf('?') < 0 ? '?' : '&') + 'cateID=' + cateID;
}

// A check box in a grid header ticks every box of its grid; any other box ticks the boxes whose
// ID starts with its own (the rights tables: CheckBox0 > CheckBox0001 > CheckBox00010001).
// The ticked IDs, each followed by a comma, go to txtHid when the page has one.
function CheckAll(box) {
    var grid = box, all = document.getElementsByTagName('input'), i;
    while (grid && grid.tagName != 'TH' && grid.tagName != 'TABLE') grid = grid.parentNode;
    if (grid && grid.tagName == 'TH') while (grid.tagName != 'TABLE') grid = grid.parentNode; else grid = null;
    for (i = 0; i < all.length; i++) {
        if (all[i].type != 'checkbox' || all[i] == box) continue;
        if (grid ? grid.contains(all[i]) : all[i].id.indexOf(box.id) == 0) all[i].checked = box.checked;
    }
    CheckedToHid();
    return true;
}
function CheckedToHid() {
    var hid = document.getElementById('txtHid'), all = document.getElementsByTagName('input'), ids = '', i;
    if (!hid) return;
    for (i = 0; i < all.length; i++) if (all[i].type == 'checkbox' && all[i].checked) ids += all[i].id + ',';
    hid.value = ids;
}
// The rights pages open with boxes already ticked: list them before any click.
window.addEventListener('load', CheckedToHid);

// onKeypress of the page-number boxes: digits only.
function JHshNumberText(key) {
    return !key || key == 8 || (key >= 48 && key <= 57);
}

// Starts the rich-text editor (pell, which build.sh puts in js/pell/dist) on the hidden text area id:
// it opens with the area's HTML and writes every change back, so the area stays the posted field.
// Pages that call it twice (inline and on load) get one editor; without pell the area is shown.
function LoadWebEdit(id) {
    var area = document.getElementById(id), div;
    if (!window.pell) { area.style.display = ''; return; }
    if (document.getElementById(id + 'Edit')) return;
    div = document.createElement('div');
    div.id = id + 'Edit';
    div.className = 'pell';
    area.parentNode.insertBefore(div, area);
    pell.init({ element: div, onChange: function (html) { area.value = html; } });
    div.content.innerHTML = area.value;
}

// Puts a picture path into a form field and, when view is '1', shows it in the image objView.
// UploadFile/select.aspx calls it on its opener as setPath; edit pages call it on load.
function setPath_edit(formName, id, path, view, objView) {
    document.forms[formName].elements[id].value = path;
    var img = document.getElementById(objView);
    if (view == '1' && img && path != '') img.src = path.replace(/^~/, '');
}
var setPath = setPath_edit;

// editPassWord: the new password must be given twice alike.
function validPass() {
    var p = document.getElementById('txtNewPas').value;
    if (p == '' || p != document.getElementById('txtRePas').value) {
        alert('新密码不能为空，且两次输入须一致！');
        return false;
    }
    return true;
}

// UploadFile/select.aspx: a file must be chosen before uploading.
function validFile(id) {
    if (document.getElementById(id).value == '') {
        alert('请选择文件！');
        return false;
    }
    return true;
}

// addTemplate/editTemplate: shows the picture of the template folder typed in txtAddress.
function showImage(address) {
    document.getElementById('imgTemplate').src = '../../Template/' + address + '/small_img.jpg';
}

// Site-column forms (MenuManage/SysMenu, editSysMenu): copy the choices into the hidden fields the
// code reads. Called without an argument on load to take the checked choice.
function GetPageType(rb) {
    var all = document.getElementsByTagName('input'), i;
    for (i = 0; !rb && i < all.length; i++) if (all[i].checked && all[i].id.indexOf('RBPageType') == 0) rb = all[i];
    if (rb) document.getElementById('txtPageTypeHid').value = rb.id.substring(10);
}
function GetMenuType(rb) {
    var all = document.getElementsByName('RBLMenuType'), i;
    if (!rb || rb.name != 'RBLMenuType') for (i = 0, rb = null; i < all.length; i++) if (all[i].checked) rb = all[i];
    if (rb) document.getElementById('txtMenuTypeHid').value = rb.value;
}
function GetOutURL() {
    var t = document.getElementById('txtOutURL');
    if (t) document.getElementById('txtOutURLHid').value = t.value;
}
function getMenuId(ddl) {
    document.getElementById('txtInURLHid').value = ddl.value;
}
// editSysMenu: a column cannot move under itself or one of its own sub-columns (listed in optionHid).
function validfid() {
    GetOutURL();
    var own = document.getElementById('optionHid').value.split(','), v = document.getElementById('ddlfType').value, i;
    for (i = 0; i < own.length; i++) if (own[i] != '' && own[i] == v) { alert('上级栏目不能是本栏目或它的下级栏目！'); return false; }
    return true;
}
