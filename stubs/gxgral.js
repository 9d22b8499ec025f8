/* Stand-in for the GeneXus client scripts: shows the page (rendered with opacity 0), posts the
   button's event with the form, and sends a changed field's IsValid event through the ajax call. */
var gx = { evt: {}, date: {}, num: {}, csv: {} };
gx.evt.onfocus = gx.evt.onblur = gx.evt.onkeyup = gx.evt.onkeypress = function () {};
gx.date.valid_date = gx.num.valid_integer = gx.num.valid_decimal = function () {};
gx.csv.validForm = function () { return true; };
gx.evt.post = function (eventName) {
	var form = document.forms.MAINFORM;
	form._EventName.value = eventName;
	form.submit();
	return false;
};
gx.evt.onchange = function (control) {
	var form = document.forms.MAINFORM, data = new URLSearchParams(new FormData(form));
	data.set('_EventName', 'E' + control.id.toUpperCase() + '.ISVALID.');
	fetch(form.action.replace('?', '?gxajaxEvt,'), { method: 'POST', body: data })
		.then(function (response) { return response.json(); })
		.then(function (answer) { if (answer.gxRedirect) location.href = answer.gxRedirect; });
};
document.addEventListener('DOMContentLoaded', function () { document.body.style.opacity = 1; });
