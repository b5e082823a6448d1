// 选择图片: opens the image manager, which puts the chosen image's address into the field fieldId
// (the id the control has in the markup; its client id ends with it).
function OpenNewWindow(fieldId, url) {
    window.open(url + (url.indexOf('?') < 0 ? '?' : '&') + 'field=' + encodeURIComponent(fieldId), 'ImageShow',
        'width=800,height=600,scrollbars=yes,resizable=yes');
}
