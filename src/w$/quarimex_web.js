// script functions that the capture screens' generated HTML calls (men and menu)
function fn_catalog(ncat, campo) {
    window.open('quarimex_web_cat.aspx?e_ncat=' + ncat + '&e_napl=' + encodeURIComponent(campo.name) +
        '&e_xcont=' + encodeURIComponent(campo.value) + '&e_xnam=' + encodeURIComponent(fn_nivcatnam()) +
        '&e_xval=' + encodeURIComponent(fn_nivcatval()), 'catalogo', 'top=50,left=50,height=480,width=420');
}
function fn_fech(campo) {
    window.open('quarimex_web_fech.aspx?e_napl=' + encodeURIComponent(campo.name), 'calendario', 'top=50,left=50,height=320,width=300');
}
function fn_Debuger() {
    window.open('quarimex_web_valerr.aspx', 'errores', 'top=50,left=50,height=400,width=500');
}
