-- quarimex$2013 in PostgreSQL: the tables and one function per stored procedure the pages call.
-- Function bodies go between $fn$: $$, $_$ and $f$ would open quotes.
SET client_min_messages = warning;
DROP SCHEMA IF EXISTS "quarimex$2013" CASCADE;
CREATE SCHEMA "quarimex$2013";
SET search_path = "quarimex$2013";
ALTER DATABASE "quarimex$2013" SET search_path = "quarimex$2013";

CREATE TABLE integrador (nbus int, nope text PRIMARY KEY, dbus text, defecto boolean DEFAULT false);
CREATE TABLE reconocedor (valor text PRIMARY KEY, texto text, sel text, prefijo text, subfijo text);
CREATE TABLE operacion (nope text PRIMARY KEY, body text, bodyerr text, vecbot text, mod2 text, grep text, apli text);
CREATE TABLE grupo (nmod int, ntra int, nope text, gpo int, modelo int, brs int, styl text);
-- un campo de la pantalla; orden es su lugar en la pantalla y en el registro
CREATE TABLE campo (nmod int, ntra int, nope text, gpo int, orden int, etiqueta text, nomb text, tama int, ncat int,
  ancho int, tr text DEFAULT '', td text DEFAULT '', html int, hbol text DEFAULT '0', hbak text DEFAULT '',
  hbgc text DEFAULT '', hclr text DEFAULT '', hlet text DEFAULT '', htam text DEFAULT '', hbst text DEFAULT '',
  hval text DEFAULT '', htol text DEFAULT '', hlis text DEFAULT '', graf int DEFAULT 0, requerido boolean DEFAULT false,
  texto boolean DEFAULT true);
-- filtros de catalogos dependientes: el campo de cada nivel
CREATE TABLE nivelcat (nope text, i int, nomb text);
CREATE TABLE buffer (archi text PRIMARY KEY, nusr int, nope text);
CREATE TABLE sesion (nusr int, archi text, inicio timestamp DEFAULT now());
-- los registros del buffer, sus campos preparados y los errores de la validacion
CREATE TABLE registro (archi text, nreg serial, xreg text, preparado boolean DEFAULT false, valido boolean DEFAULT false);
CREATE TABLE valor (archi text, nreg int, orden int, nomb text, valor text);
CREATE TABLE error (archi text, nreg int, nomb text, mensaje text);
-- catalogos; padre es el campo de la pantalla del que depende el catalogo
CREATE TABLE catalogo (ncat int PRIMARY KEY, nombre text, padre text);
CREATE TABLE catalogo_item (ncat int, llave text, descripcion text, padre text);
CREATE TABLE enviado (nope text, nusr int, xreg text, fecha timestamp DEFAULT now());
CREATE TABLE consulta (nmod int, ntra int, nope text, ncns int, texto text, mod2 text, gcns text, apli text, tcns int, archivo text);

CREATE FUNCTION "dt_w$_w$integra"(clave text) RETURNS TABLE (nbus text, nope text, dbus text) LANGUAGE sql AS $fn$
  SELECT nbus::text, nope, dbus FROM integrador WHERE defecto;
$fn$;

CREATE FUNCTION "dt_w$_w$integra_s"(clave text) RETURNS TABLE (nbus text, nope text, dbus text) LANGUAGE sql AS $fn$
  SELECT nbus::text, nope, dbus FROM integrador ORDER BY integrador.nbus;
$fn$;

CREATE FUNCTION "dt_w$_$crebufweb"(e_nusr int, e_nope text) RETURNS TABLE (archi text) LANGUAGE sql AS $fn$
  INSERT INTO buffer VALUES ('B_INT' || e_nope || '_' || e_nusr, e_nusr, e_nope) ON CONFLICT DO NOTHING;
  INSERT INTO sesion (nusr, archi) VALUES (e_nusr, 'B_INT' || e_nope || '_' || e_nusr);
  SELECT 'B_INT' || e_nope || '_' || e_nusr;
$fn$;

CREATE FUNCTION "dt_a$$_$srec"(e_sis int, e_mod int) RETURNS TABLE (valor text, texto text, sel text) LANGUAGE sql AS $fn$
  SELECT valor, texto, sel FROM reconocedor ORDER BY valor;
$fn$;

CREATE FUNCTION "dt_w$_$$zscreen001"(e_nmod int, e_ntra int, e_nope text, clave text)
RETURNS TABLE (gpo text, modelo text, brs text, styl text) LANGUAGE sql AS $fn$
  SELECT gpo::text, modelo::text, brs::text, styl FROM grupo
  WHERE nmod = e_nmod AND ntra = e_ntra AND nope = e_nope ORDER BY grupo.gpo;
$fn$;

CREATE FUNCTION "dt_w$_$$zscreen002"(e_nmod int, e_ntra int, e_nope text, e_gpo int)
RETURNS TABLE (etiqueta text, nomb text, tama text, ncat text, ancho text, tr text, td text, html text, hbol text,
  hbak text, hbgc text, hclr text, hlet text, htam text, hbst text, hval text, htol text, hlis text, graf text)
LANGUAGE sql AS $fn$
  SELECT etiqueta, nomb, tama::text, ncat::text, ancho::text, tr, td, html::text, hbol, hbak, hbgc, hclr, hlet, htam,
    hbst, hval, htol, hlis, graf::text
  FROM campo WHERE nmod = e_nmod AND ntra = e_ntra AND nope = e_nope AND gpo = e_gpo ORDER BY orden;
$fn$;

CREATE FUNCTION "dt_w$_w$f$body001"(e_nope text, clave text) RETURNS TABLE (body text) LANGUAGE sql AS $fn$
  SELECT body FROM operacion WHERE nope = e_nope;
$fn$;

CREATE FUNCTION "dt_w$_w$iframe"(e_nope text, clave text) RETURNS TABLE (mod2 text, grep text, apli text) LANGUAGE sql AS $fn$
  SELECT mod2, grep, apli FROM operacion WHERE nope = e_nope;
$fn$;

CREATE FUNCTION "dt_t$_t$nivelcatnam"(e_nope text, clave text) RETURNS TABLE (i text, linea text) LANGUAGE sql AS $fn$
  SELECT s::text, 'ARR_CATNAM[' || s || ']=''' || coalesce(n.nomb, '') || ''';'
  FROM generate_series(1, 3) s LEFT JOIN nivelcat n ON n.nope = e_nope AND n.i = s ORDER BY s;
$fn$;

CREATE FUNCTION "dt_t$_t$nivelcatval"(e_nope text, clave text) RETURNS TABLE (i text, linea text) LANGUAGE sql AS $fn$
  SELECT s::text, 'ARR_CATVAL[' || s || ']=' || coalesce('document.form1.' || n.nomb || '.value', '''''') || ';'
  FROM generate_series(1, 3) s LEFT JOIN nivelcat n ON n.nope = e_nope AND n.i = s ORDER BY s;
$fn$;

CREATE FUNCTION "dt_w$_w$filtrocatnam"(e_nope text, clave text) RETURNS TABLE (i text, linea text) LANGUAGE sql AS $fn$
  SELECT * FROM "dt_t$_t$nivelcatnam"(e_nope, clave);
$fn$;

CREATE FUNCTION "dt_w$_w$filtrocatval"(e_nope text, clave text) RETURNS TABLE (i text, linea text) LANGUAGE sql AS $fn$
  SELECT * FROM "dt_t$_t$nivelcatval"(e_nope, clave);
$fn$;

CREATE FUNCTION "dt_t$_t$scns"(e_nmod int, e_ntra int, e_nope text, clave text) RETURNS TABLE (ncns text, texto text) LANGUAGE sql AS $fn$
  SELECT ncns::text, texto FROM consulta WHERE nmod = e_nmod AND ntra = e_ntra AND nope = e_nope ORDER BY consulta.ncns;
$fn$;

CREATE FUNCTION "dt_w$_w$sta"(e_nmod int, e_ntra int, e_opearchi text, clave text)
RETURNS TABLE (sta1 text, sta2 text, sta3 text) LANGUAGE sql AS $fn$
  SELECT count(*)::text, count(*) FILTER (WHERE preparado)::text, count(*) FILTER (WHERE valido)::text
  FROM registro WHERE archi = split_part(e_opearchi, '|', 2);
$fn$;

CREATE FUNCTION "dt_w$_$$zscreen012"(e_nmod int, e_ntra int, e_nope text, e_archi text, clave text)
RETURNS TABLE (nren text) LANGUAGE sql AS $fn$
  SELECT count(*)::text FROM registro WHERE archi = e_archi;
$fn$;

CREATE FUNCTION "dt_w$_w$errbuf"(e_archi text, clave text) RETURNS TABLE (hay text) LANGUAGE sql AS $fn$
  SELECT CASE WHEN EXISTS (SELECT 1 FROM error WHERE archi = e_archi) THEN '1' ELSE '0' END;
$fn$;

-- devuelve a los campos el registro pendiente (el que no paso la validacion) para corregirlo
CREATE FUNCTION "dt_w$_w$dat001"(e_nmod int, e_ntra int, e_nope text, e_archi text, clave text)
RETURNS TABLE (orden text, a text, b text) LANGUAGE sql AS $fn$
  SELECT v.orden::text, 'document.form1.' || v.nomb || CASE WHEN c.html = 8 THEN '.checked=' ELSE '.value=' END,
    CASE WHEN c.html = 8 THEN lower(v.valor) || ';'
      ELSE '''' || replace(replace(v.valor, '\', '\\'), '''', '\''') || ''';' END
  FROM valor v JOIN registro r ON r.archi = v.archi AND r.nreg = v.nreg AND NOT r.valido
    JOIN campo c ON c.nmod = e_nmod AND c.ntra = e_ntra AND c.nope = e_nope AND c.nomb = v.nomb
  WHERE v.archi = e_archi AND c.html IN (1, 2, 3, 4, 5, 8, 10, 11) ORDER BY v.orden;
$fn$;

CREATE FUNCTION "dt_w$_w$integra_x"(e_nint text, clave text) RETURNS TABLE (nbus text, nope text, dbus text) LANGUAGE sql AS $fn$
  SELECT nbus::text, nope, dbus FROM integrador WHERE nope = e_nint;
$fn$;

CREATE FUNCTION "dt_a$$_$selrec"(e_valor text) RETURNS TABLE (prefijo text, subfijo text) LANGUAGE sql AS $fn$
  SELECT prefijo, subfijo FROM reconocedor WHERE valor = e_valor;
$fn$;

CREATE FUNCTION "dt_a$$_$drop"(e_archi text) RETURNS TABLE (archi text) LANGUAGE sql AS $fn$
  DELETE FROM error WHERE archi = e_archi;
  DELETE FROM valor WHERE archi = e_archi;
  DELETE FROM registro WHERE archi = e_archi;
  DELETE FROM buffer WHERE archi = e_archi;
  SELECT e_archi;
$fn$;

CREATE FUNCTION "dt_a$$_$dses"(e_nusr int) RETURNS TABLE (nusr text) LANGUAGE sql AS $fn$
  DELETE FROM sesion WHERE nusr = e_nusr;
  SELECT e_nusr::text;
$fn$;

-- los controles que forman un registro, en el orden del registro
CREATE FUNCTION "dt_w$_$zscreen015"(e_nmod int, e_ntra int, e_nope text, clave text)
RETURNS TABLE (orden text, nomb text, html text, tatr text) LANGUAGE sql AS $fn$
  SELECT orden::text, nomb, html::text, CASE WHEN texto THEN 'S' ELSE 'N' END FROM campo
  WHERE nmod = e_nmod AND ntra = e_ntra AND nope = e_nope AND html IN (1, 2, 3, 4, 5, 8, 9, 10, 11) ORDER BY campo.orden;
$fn$;

-- agrega el registro al buffer; el registro que no paso la validacion se reemplaza por su correccion
CREATE FUNCTION "dt_w$_w$ii"(e_nusr int, e_nmod int, e_ntra int, e_ntop int, e_opearchi text, e_xreg text, clave text)
RETURNS TABLE (nreg text) LANGUAGE sql AS $fn$
  DELETE FROM error WHERE archi = split_part(e_opearchi, '|', 2);
  DELETE FROM valor v USING registro r WHERE r.archi = v.archi AND r.nreg = v.nreg AND NOT r.valido
    AND r.archi = split_part(e_opearchi, '|', 2);
  DELETE FROM registro WHERE archi = split_part(e_opearchi, '|', 2) AND NOT valido;
  INSERT INTO registro (archi, xreg) VALUES (split_part(e_opearchi, '|', 2), e_xreg) RETURNING nreg::text;
$fn$;

-- prepara: separa cada registro en sus campos, en el orden de zscreen015
CREATE FUNCTION "dt_w$_w$ppp"(e_nmod int, e_ntra int, e_opearchi text, e_nusr int, clave text)
RETURNS TABLE (preparados text) LANGUAGE sql AS $fn$
  INSERT INTO valor (archi, nreg, orden, nomb, valor)
  SELECT r.archi, r.nreg, c.orden::int, c.nomb, replace(regexp_replace(p.valor, '^¯(.*)¯$', '\1'), '¶', ',')
  FROM registro r
    CROSS JOIN LATERAL unnest(string_to_array(regexp_replace(r.xreg, '^ ', ''), ',')) WITH ORDINALITY p(valor, n)
    JOIN (SELECT orden, nomb, row_number() OVER (ORDER BY orden::int) AS n FROM "dt_w$_$zscreen015"(e_nmod, e_ntra,
      split_part(e_opearchi, '|', 1), clave)) c ON c.n = p.n
  WHERE r.archi = split_part(e_opearchi, '|', 2) AND NOT r.preparado;
  UPDATE registro SET preparado = true WHERE archi = split_part(e_opearchi, '|', 2) AND NOT preparado;
  SELECT count(*)::text FROM registro WHERE archi = split_part(e_opearchi, '|', 2) AND preparado;
$fn$;

-- valida los registros preparados: campo requerido no vacio, ningun valor mas largo que su maximo
CREATE FUNCTION "dt_w$_w$vvv"(e_nmod int, e_ntra int, e_opearchi text, clave text)
RETURNS TABLE (validos text) LANGUAGE sql AS $fn$
  INSERT INTO error (archi, nreg, nomb, mensaje)
  SELECT v.archi, v.nreg, v.nomb, CASE WHEN c.requerido AND v.valor = '' THEN 'Campo requerido'
      ELSE 'Excede la longitud maxima (' || c.tama || ')' END
  FROM valor v JOIN registro r ON r.archi = v.archi AND r.nreg = v.nreg AND r.preparado AND NOT r.valido
    JOIN campo c ON c.nmod = e_nmod AND c.ntra = e_ntra AND c.nope = split_part(e_opearchi, '|', 1) AND c.nomb = v.nomb
  WHERE v.archi = split_part(e_opearchi, '|', 2)
    AND ((c.requerido AND v.valor = '') OR (c.tama > 0 AND length(v.valor) > c.tama))
  ORDER BY v.nreg, v.orden;
  UPDATE registro r SET valido = true WHERE archi = split_part(e_opearchi, '|', 2) AND preparado AND NOT valido
    AND NOT EXISTS (SELECT 1 FROM error e WHERE e.archi = r.archi AND e.nreg = r.nreg);
  SELECT count(*)::text FROM registro WHERE archi = split_part(e_opearchi, '|', 2) AND valido;
$fn$;

-- envia: pasa los registros validos del buffer a los enviados de la operacion
CREATE FUNCTION "dt_w$_w$web"(e_nmod int, e_ntra int, e_opearchi text, e_nusr int, clave text)
RETURNS TABLE (mensaje text) LANGUAGE sql AS $fn$
  DELETE FROM valor v USING registro r WHERE r.archi = v.archi AND r.nreg = v.nreg AND r.valido
    AND r.archi = split_part(e_opearchi, '|', 2);
  WITH enviados AS (
    DELETE FROM registro WHERE archi = split_part(e_opearchi, '|', 2) AND valido RETURNING xreg
  ), guardados AS (
    INSERT INTO enviado (nope, nusr, xreg) SELECT split_part(e_opearchi, '|', 1), e_nusr, xreg FROM enviados RETURNING 1
  )
  SELECT 'Registros enviados: ' || count(*) FROM guardados;
$fn$;

CREATE FUNCTION "dt_w$_w$errbufsel"(e_archi text, clave text) RETURNS TABLE (n text, linea text) LANGUAGE sql AS $fn$
  SELECT (row_number() OVER ())::text, '::' || nomb || ':' || mensaje || ',' FROM error WHERE archi = e_archi;
$fn$;

CREATE FUNCTION "dt_w$_w$bodyerr"(e_nope text, clave text) RETURNS TABLE (body text) LANGUAGE sql AS $fn$
  SELECT bodyerr FROM operacion WHERE nope = e_nope;
$fn$;

CREATE FUNCTION "dt_e$$_$cat_sel_cat"(e_ncat text, e_clave text) RETURNS TABLE (nombre text) LANGUAGE sql AS $fn$
  SELECT nombre FROM catalogo WHERE ncat = e_ncat::int;
$fn$;

-- los elementos del catalogo que tienen e_busc en su clave o descripcion; el catalogo que depende de un campo
-- guarda solo los del valor que e_xnam / e_xval (separados por []) dan para ese campo
CREATE FUNCTION "dt_e$$_$cat_filtro"(e_ncat text, e_busc text, e_xnam text, e_xval text)
RETURNS TABLE (llave text, descripcion text) LANGUAGE sql AS $fn$
  SELECT i.llave, i.descripcion FROM catalogo_item i JOIN catalogo c ON c.ncat = i.ncat
  WHERE i.ncat = e_ncat::int AND (i.llave ILIKE '%' || e_busc || '%' OR i.descripcion ILIKE '%' || e_busc || '%')
    AND (c.padre IS NULL OR i.padre = (string_to_array(e_xval, '[]'))[array_position(string_to_array(e_xnam, '[]'), c.padre)]);
$fn$;

CREATE FUNCTION "dt_e$$_$cat_sel"(e_ncat text, e_busc text, e_npag text, e_rxp text, e_xcont text, e_xnam text,
  e_xval text, e_clave text) RETURNS TABLE (llave text, descripcion text) LANGUAGE sql AS $fn$
  SELECT f.llave, f.descripcion FROM "dt_e$$_$cat_filtro"(e_ncat, e_busc, e_xnam, e_xval) f ORDER BY f.llave
  OFFSET (e_npag::int - 1) * coalesce(nullif(e_rxp, ''), '10')::int LIMIT coalesce(nullif(e_rxp, ''), '10')::int;
$fn$;

CREATE FUNCTION "dt_e$$_$cat_sel_max"(e_ncat text, e_busc text, e_rxp text, e_xcont text, e_xnam text, e_xval text,
  e_clave text) RETURNS TABLE (paginas text) LANGUAGE sql AS $fn$
  SELECT greatest(1, ceil(count(*) / coalesce(nullif(e_rxp, ''), '10')::numeric))::text
  FROM "dt_e$$_$cat_filtro"(e_ncat, e_busc, e_xnam, e_xval);
$fn$;

CREATE FUNCTION "dt_w$_w$vecbot"(e_nmod int, e_ntra int, e_nope text, clave text) RETURNS TABLE (vecbot text) LANGUAGE sql AS $fn$
  SELECT vecbot FROM operacion WHERE nope = e_nope;
$fn$;

CREATE FUNCTION "dt_t$_t$scns_x"(e_nmod int, e_ntra int, e_nope text, e_ncns int, clave text)
RETURNS TABLE (mod2 text, gcns text, apli text, tcns text, archivo text) LANGUAGE sql AS $fn$
  SELECT mod2, gcns, apli, tcns::text, archivo FROM consulta
  WHERE nmod = e_nmod AND ntra = e_ntra AND nope = e_nope AND ncns = e_ncns;
$fn$;
