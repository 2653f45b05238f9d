-- seed data: the plainest definitions that let every page run
SET search_path = "quarimex$2013";

INSERT INTO integrador VALUES (1, 'F107', 'Captura F107', true), (2, 'F108', 'Captura F108', false);
INSERT INTO reconocedor VALUES ('1', 'Captura web', '1', 'w$', 'web'), ('2', 'Captura web (otra)', '0', 'w$', 'web');
INSERT INTO operacion VALUES
  ('F107', 'onload="fn_inicio()"', 'style="background-color:#FFF0F0"', '110011100', '1', '0', 'F107'),
  ('F108', 'onload="fn_inicio()"', 'style="background-color:#FFF0F0"', '110011100', '1', '0', 'F108');

-- F107 uses every layout model (1 to 7) and every control kind (1 to 18)
INSERT INTO grupo VALUES
  (1, 1, 'F107', 1, 1, 0, ' style=''background-color:#EEEEFF'''),
  (1, 1, 'F107', 2, 2, 1, ''),
  (1, 1, 'F107', 3, 3, 1, ''),
  (1, 1, 'F107', 4, 4, 1, ''),
  (1, 1, 'F107', 5, 5, 1, ''),
  (1, 1, 'F107', 6, 6, 1, ''),
  (1, 1, 'F107', 7, 7, 0, 'style=''font-weight:bold''');
INSERT INTO campo (nmod, ntra, nope, gpo, orden, etiqueta, nomb, tama, ncat, ancho, html, requerido, texto, hval, hlis) VALUES
  (1, 1, 'F107', 1, 1, 'Clave', 'txt_clave', 10, 0, 100, 1, true, true, '', ''),
  (1, 1, 'F107', 1, 2, 'Contraseña', 'txt_pass', 8, 0, 80, 2, false, true, '', ''),
  (1, 1, 'F107', 2, 3, 'Nombre', 'txt_nombre', 30, 0, 200, 1, true, true, '', ''),
  (1, 1, 'F107', 2, 4, 'Importe', 'txt_importe', 10, 0, 80, 1, false, false, '', ''),
  (1, 1, 'F107', 2, 5, 'Cliente', 'txt_cliente', 10, 1, 100, 1, false, true, '', ''),
  (1, 1, 'F107', 2, 6, 'Fecha', 'txt_fecha', 10, -1, 100, 1, false, true, '', ''),
  (1, 1, 'F107', 3, 7, 'Folio', 'txt_folio', 10, 0, 100, 3, false, true, 'F-001', ''),
  (1, 1, 'F107', 3, 8, 'Notas', 'txt_notas', 100, 3, 250, 5, false, true, '', ''),
  (1, 1, 'F107', 3, 9, 'Operacion', 'hid_oper', 10, 0, 0, 4, false, true, 'F107', ''),
  (1, 1, 'F107', 4, 10, 'Activo', 'chk_activo', 0, 0, 0, 8, false, false, 'Activo', ''),
  (1, 1, 'F107', 4, 11, 'Urgente', 'rdb_tipo', 0, 0, 100, 9, false, false, 'Urgente', ''),
  (1, 1, 'F107', 4, 12, 'Estado', 'txt_edo', 3, 2, 60, 1, false, true, '', ''),
  (1, 1, 'F107', 4, 13, 'Ciudad', 'txt_ciudad', 5, 3, 80, 1, false, true, '', ''),
  (1, 1, 'F107', 5, 14, 'Tipo', 'ddl_tipo', 0, 0, 120, 10, false, true, 'A', 'A:Alta,B:Baja'),
  (1, 1, 'F107', 5, 15, 'Prioridad', 'lis_prio', 0, 0, 120, 11, false, true, '2', '1:Alta,2:Media,3:Baja'),
  (1, 1, 'F107', 6, 16, 'Aviso', 'lbl_aviso', 0, 0, 200, 6, false, true, 'Captura de :tra: / :ope:', ''),
  (1, 1, 'F107', 6, 17, 'Logo', 'img_logo', 0, 0, 0, 7, false, true, '../$mu/ZB_barra19.gif', ''),
  (1, 1, 'F107', 6, 18, 'Ayuda', 'vid_ayuda', 0, 0, 0, 12, false, true, '../$mu/ZB_barra19.gif', ''),
  (1, 1, 'F107', 6, 19, 'Ordenar', 'btn_orden', 0, 0, 0, 13, false, true, 'Clave', ''),
  (1, 1, 'F107', 6, 20, 'Anexo', 'fil_anexo', 0, 0, 200, 14, false, true, '', ''),
  (1, 1, 'F107', 7, 21, 'Enviar', 'lnk_envia', 0, 0, 0, 15, false, true, '', ''),
  (1, 1, 'F107', 7, 22, 'Salir', 'lnk_sale', 0, 0, 0, 16, false, true, '', ''),
  (1, 1, 'F107', 7, 23, 'Reconocedor', 'ddl_recon', 0, 0, 0, 17, false, true, '', ''),
  (1, 1, 'F107', 7, 24, 'Integrador', 'ddl_integra', 0, 0, 0, 18, false, true, '', '');
-- the properties a definition may set (an empty text is "not set")
UPDATE campo SET hbgc = 'LightYellow', hclr = 'Navy', hlet = 'Arial', htam = 'Small', hbst = 'Solid', hbol = '1',
  htol = 'Clave del registro', td = ' align=''left''', tr = ' valign=''top''' WHERE nomb = 'txt_clave';

INSERT INTO nivelcat VALUES ('F107', 1, 'txt_edo');

-- F108: a small screen of its own
INSERT INTO grupo VALUES (1, 1, 'F108', 1, 3, 0, ''), (1, 1, 'F108', 2, 7, 0, '');
INSERT INTO campo (nmod, ntra, nope, gpo, orden, etiqueta, nomb, tama, ncat, ancho, html, requerido, texto) VALUES
  (1, 1, 'F108', 1, 1, 'Referencia', 'txt_ref', 10, 0, 100, 1, true, true),
  (1, 1, 'F108', 1, 2, 'Monto', 'txt_monto', 8, 0, 80, 1, false, false),
  (1, 1, 'F108', 2, 3, 'Enviar', 'lnk_envia', 0, 0, 0, 15, false, true),
  (1, 1, 'F108', 2, 4, 'Salir', 'lnk_sale', 0, 0, 0, 16, false, true),
  (1, 1, 'F108', 2, 5, 'Reconocedor', 'ddl_recon', 0, 0, 0, 17, false, true),
  (1, 1, 'F108', 2, 6, 'Integrador', 'ddl_integra', 0, 0, 0, 18, false, true);

-- catalogs: 1 has 30 items, 3 depends on the field txt_edo (catalog 2)
INSERT INTO catalogo VALUES (1, 'Clientes', NULL), (2, 'Estados', NULL), (3, 'Ciudades', 'txt_edo');
INSERT INTO catalogo_item SELECT 1, 'C' || lpad(n::text, 3, '0'), 'Cliente ' || n, NULL FROM generate_series(1, 30) n;
INSERT INTO catalogo_item VALUES (2, 'JAL', 'Jalisco', NULL), (2, 'NL', 'Nuevo Leon', NULL), (2, 'YUC', 'Yucatan', NULL),
  (3, 'GDL', 'Guadalajara', 'JAL'), (3, 'ZAP', 'Zapopan', 'JAL'), (3, 'MTY', 'Monterrey', 'NL'), (3, 'MER', 'Merida', 'YUC');

-- F107's consultations, one of each kind (1 consultation page, 2 a file, 3 a video)
INSERT INTO consulta VALUES
  (1, 1, 'F107', 1, 'Consulta del buffer', '1', 'G1', 'F107', 1, ''),
  (1, 1, 'F107', 2, 'Instructivo de captura', '1', 'G2', 'F107', 2, 'quarimex_web_apl.aspx'),
  (1, 1, 'F107', 3, 'Video de ayuda', '1', 'G3', 'F107', 3, 'ayuda_F107.avi');
