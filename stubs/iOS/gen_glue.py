#!/usr/bin/env python3
# Stands in for the TELREVIK plug-in's native side on the iOS device: generates the C functions that
# the bindings' [DllImport("__Internal")] UP_* externs call (built by gcc into lib__Internal.so) and
# a table (C#, for the managed device stand-in) of what each entry point's callbacks and results are.
#
# usage: gen_glue.py OUT.c OUT.cs SRC_DIR...
import json, os, re, sys

CTYPES = {  # C# type -> (C parameter type, C return type, printf format, cast)
    'string': ('const char*', 'char*', None, None),
    'bool': ('int', 'int', '%s', None),
    'int': ('int', 'int', '%d', None),
    'uint': ('unsigned int', 'unsigned int', '%u', None),
    'long': ('long long', 'long long', '%lld', None),
    'ulong': ('unsigned long long', 'unsigned long long', '%llu', None),
    'float': ('float', 'float', '%.9g', '(double)'),
    'double': ('double', 'double', '%.17g', None),
    'void': (None, 'void', None, None),
}
ALIASES = {'String': 'string', 'System.String': 'string', 'Boolean': 'bool', 'System.Boolean': 'bool',
           'Int32': 'int', 'UInt32': 'uint', 'Int64': 'long', 'UInt64': 'ulong', 'Single': 'float',
           'Double': 'double', 'Void': 'void', 'System.Void': 'void'}


def strip_comments(text):
    """Blank out // and /* */ comments, keeping strings and line structure."""
    out, i, n = [], 0, len(text)
    while i < n:
        c = text[i]
        if text.startswith('//', i):
            j = text.find('\n', i)
            j = n if j < 0 else j
            out.append(' ' * (j - i)); i = j
        elif text.startswith('/*', i):
            j = text.find('*/', i + 2)
            j = n if j < 0 else j + 2
            out.append(re.sub(r'[^\n]', ' ', text[i:j])); i = j
        elif c == '@' and i + 1 < n and text[i + 1] == '"':
            j = i + 2
            while j < n and not (text[j] == '"' and not text.startswith('""', j)):
                j += 2 if text.startswith('""', j) else 1
            out.append(text[i:j + 1]); i = j + 1
        elif c == '"' or c == "'":
            j = i + 1
            while j < n and text[j] != c:
                j += 2 if text[j] == '\\' else 1
            out.append(text[i:j + 1]); i = j + 1
        else:
            out.append(c); i += 1
    return ''.join(out)


def balanced(text, i, open_c, close_c):
    """text[i] == open_c; returns index just past the matching close_c."""
    depth = 0
    for j in range(i, len(text)):
        if text[j] == open_c: depth += 1
        elif text[j] == close_c:
            depth -= 1
            if depth == 0: return j + 1
    return len(text)


def split_top(s):
    parts, depth, cur = [], 0, ''
    for ch in s:
        if ch in '([{<': depth += 1
        elif ch in ')]}>': depth -= 1
        if ch == ',' and depth == 0:
            parts.append(cur); cur = ''
        else:
            cur += ch
    if cur.strip(): parts.append(cur)
    return [p.strip() for p in parts]


DECL = re.compile(r'\[\s*(?:System\.Runtime\.InteropServices\.)?DllImport(?:Attribute)?\s*\(\s*"__Internal"\s*((?:,\s*\w+\s*=\s*[^,\)\]]+)*)\)\s*\]'
                  r'((?:\s*\[[^\]]*\])*)\s*((?:(?:public|protected|private|internal|static|extern|unsafe|new)\s+)+)'
                  r'([\w\.]+)\s+(\w+)\s*\(([^)]*)\)\s*;', re.S)
HELPER = re.compile(r'static\s+object\s+(\w+)\s*\(\s*(?:System\.)?Delegate\s+\w+\s*,\s*Dictionary\s*<\s*[Ss]tring\s*,\s*[Oo]bject\s*>\s*args\s*\)\s*\{')


def c_type(cs, where):
    cs = ALIASES.get(cs, cs)
    if cs not in CTYPES:
        sys.exit('gen_glue: unsupported C# type %r in %s' % (cs, where))
    return cs


def arg_kind(stmt):
    """How a callback helper turns one args["name"] value into its parameter."""
    m = re.search(r'_ObjectCache\s*\.\s*_Create\s*\(\s*typeof\s*\(\s*([\w\.]+)\s*\)', stmt)
    if m: return 'obj:' + m.group(1).split('.')[-1]
    m = re.search(r'Enum\s*\.\s*ToObject\s*\(\s*typeof\s*\(\s*([\w\.]+)\s*\)', stmt)
    if m: return 'enum:' + m.group(1).split('.')[-1]
    m = re.search(r'typeof\s*\(\s*(?:System\.)?(\w+)\s*\)', stmt)
    if m and 'ChangeType' in stmt: return ALIASES.get(m.group(1), m.group(1)).lower()
    if '_Deserialize' in stmt: return json_kind(stmt)
    return 'string'


def json_kind(stmt):
    if re.search(r'as\s+[\w\.]+\s*\[\s*\]', stmt): return 'array'
    if re.search(r'as\s+(?:System\.Collections\.Generic\.)?Dictionary', stmt): return 'dict'
    m = re.search(r'\(\s*(?:UnityEngine\.|TELREVIK\.Utils\.|[\w\.]*\.)?(Rect|Vector2|Size|Matrix4x4|NSRange)\s*\)\s*(?:\(\s*)?_Serializer', stmt)
    if m: return m.group(1)
    return 'json'


def statement_around(text, pos):
    a = max(text.rfind(';', 0, pos), text.rfind('{', 0, pos), text.rfind('}', 0, pos)) + 1
    b = text.find(';', pos)
    return text[a:b + 1 if b >= 0 else len(text)], a, (b + 1 if b >= 0 else len(text))


def main():
    out_c, out_cs, dirs = sys.argv[1], sys.argv[2], sys.argv[3:]
    files = []
    for d in dirs:
        for root, _, names in os.walk(d):
            files += [os.path.join(root, n) for n in names if n.endswith('.cs')]
    files.sort()
    texts = {f: strip_comments(open(f, encoding='utf-8-sig', errors='replace').read()) for f in files}

    entries, problems, decl_pos = {}, [], set()
    classes = {}  # C# class name -> base name / abstract
    for f, t in texts.items():
        for m in re.finditer(r'\b((?:(?:public|internal|protected|private|abstract|sealed|static|partial)\s+)*)class\s+(\w+)\s*(?::\s*([\w\.]+))?', t):
            classes.setdefault(m.group(2), {'base': (m.group(3) or '').split('.')[-1], 'abstract': 'abstract' in m.group(1)})
        for m in DECL.finditer(t):
            ep = re.search(r'EntryPoint\s*=\s*"(\w+)"', m.group(1))
            entry, method = ep.group(1) if ep else m.group(5), m.group(5)
            where = '%s:%s' % (f, t.count('\n', 0, m.start()) + 1)
            ret = c_type(m.group(4), where)
            params = []
            for p in split_top(m.group(6)):
                p = re.sub(r'\[[^\]]*\]', '', p).split()
                params.append((c_type(p[-2], where), p[-1]))
            sig = (ret, tuple(ty for ty, _ in params))
            decl_pos.add((f, m.start(5)))
            if entry in entries:
                if entries[entry]['sig'] != sig:
                    problems.append('%s: %s declared as %s here but %s in %s' % (where, entry, sig, entries[entry]['sig'], entries[entry]['where']))
                continue
            entries[entry] = {'sig': sig, 'ret': ret, 'params': params, 'where': where, 'method': method}

    # Call sites: callback parameters (-> helper arg names/kinds) and how string results are used.
    for f, t in texts.items():
        helpers = {}
        for m in HELPER.finditer(t):
            body = t[m.end() - 1:balanced(t, m.end() - 1, '{', '}')]
            args = []
            for a in re.finditer(r'args\s*(?:\[\s*"(\w+)"\s*\]|\.\s*TryGetValue\s*\(\s*"(\w+)")', body):
                stmt, _, _ = statement_around(body, a.start())
                name = a.group(1) or a.group(2)
                if name not in [x[0] for x in args]:
                    args.append((name, arg_kind(stmt)))
            helpers[m.group(1)] = {'helper': m.group(1), 'args': args, 'returns': bool(re.search(r'\b_Serialize\s*\(', body))}
        for e in entries.values():
            for m in re.finditer(r'\b%s\s*\(' % re.escape(e['method']), t):
                if (f, m.start()) in decl_pos:
                    continue  # the declaration itself
                close = balanced(t, m.end() - 1, '(', ')')
                args = split_top(t[m.end():close - 1])
                for i, a in enumerate(args):
                    h = re.search(r'_CallbackCache\s*\.\s*_Add\s*\(\s*(?:new\s+_CallbackCache\s*\.\s*HelperDelegate\s*\(\s*)?(\w+)', a)
                    if h and i < len(e['params']) and h.group(1) in helpers:
                        e.setdefault('callbacks', {})[e['params'][i][1]] = helpers[h.group(1)]
                if e['ret'] == 'string' and e.get('result', 'string') == 'string':
                    stmt, a, b = statement_around(t, m.start())
                    window = stmt
                    v = re.match(r'\s*(?:var|string|String)\s+(\w+)\s*=\s*(?:[\w\.]+\.\s*)?$', t[a:m.start()])
                    if v:
                        nxt, _, _ = statement_around(t, b + 1)
                        if re.search(r'\b%s\b' % v.group(1), nxt): window += nxt
                    k = arg_kind(window) if ('_Create' in window or '_Deserialize' in window) else 'string'
                    e['result'] = k

    for p in problems: print('gen_glue: WARNING ' + p, file=sys.stderr)

    # ---- C glue ----
    c = ['/* Stands in for the TELREVIK plug-in\'s native side on the iOS device (generated by gen_glue.py; do not edit).',
         '   Each UP_* function packs its arguments as strings and hands them to the managed device stand-in. */',
         '#include <stdio.h>', '#include <stdlib.h>', '#include <string.h>', '',
         'typedef char* (*up_dispatch_fn)(const char* entry, int argc, const char** names, const char** values);',
         'typedef void (*up_free_fn)(char* p);',
         'static up_dispatch_fn up_dispatch;', 'static up_free_fn up_free;', '',
         '/* fn: the managed dispatcher; freeFn: frees what the dispatcher returned (managed allocation). */',
         'void UP__SetDispatcher(void* fn, void* freeFn) { up_dispatch = (up_dispatch_fn)fn; up_free = (up_free_fn)freeFn; }', '',
         'static char* up_call(const char* entry, int argc, const char** names, const char** values) {',
         '    if (!up_dispatch) { fprintf(stderr, "lib__Internal: %s called before IOSDevice.Start()\\n", entry); return NULL; }',
         '    return up_dispatch(entry, argc, names, values);', '}',
         'static void up_done(char* r) { if (r && up_free) up_free(r); }',
         'static char* up_str(char* r) { char* s = r ? strdup(r) : NULL; up_done(r); return s; }',
         'static long long up_ll(char* r) { long long v = 0; if (r) v = !strcmp(r, "true") ? 1 : !strcmp(r, "false") ? 0 : strtoll(r, NULL, 10); up_done(r); return v; }',
         'static unsigned long long up_ull(char* r) { unsigned long long v = 0; if (r) v = !strcmp(r, "true") ? 1 : strtoull(r, NULL, 10); up_done(r); return v; }',
         'static double up_d(char* r) { double v = r ? strtod(r, NULL) : 0; up_done(r); return v; }', '']
    conv = {'void': 'up_done(%s)', 'string': 'return up_str(%s)', 'bool': 'return up_ll(%s) != 0',
            'int': 'return (int)up_ll(%s)', 'uint': 'return (unsigned int)up_ll(%s)', 'long': 'return up_ll(%s)',
            'ulong': 'return up_ull(%s)', 'float': 'return (float)up_d(%s)', 'double': 'return up_d(%s)'}
    for name in sorted(entries):
        e = entries[name]
        ps = e['params']
        decl = ', '.join('%s %s' % (CTYPES[ty][0], n) for ty, n in ps) or 'void'
        c.append('%s %s(%s) {' % (CTYPES[e['ret']][1], name, decl))
        if ps:
            bufs = []
            vals = []
            for ty, n in ps:
                if ty == 'string':
                    vals.append(n)
                elif ty == 'bool':
                    vals.append('%s ? "true" : "false"' % n)
                else:
                    c.append('    char up_b_%s[32]; snprintf(up_b_%s, sizeof up_b_%s, "%s", %s%s);' % (n, n, n, CTYPES[ty][2], CTYPES[ty][3] or '', n))
                    vals.append("up_b_" + n)
            c.append('    const char* up_names[] = { %s };' % ', '.join('"%s"' % n for _, n in ps))
            c.append('    const char* up_values[] = { %s };' % ', '.join(vals))
            call = 'up_call("%s", %d, up_names, up_values)' % (name, len(ps))
        else:
            call = 'up_call("%s", 0, NULL, NULL)' % name
        c.append('    %s;' % (conv[e['ret']] % call))
        c.append('}')
    os.makedirs(os.path.dirname(os.path.abspath(out_c)), exist_ok=True)
    open(out_c, 'w').write('\n'.join(c) + '\n')

    # ---- table for the managed side ----
    table = {'entries': {}, 'classes': classes}
    for name in sorted(entries):
        e = entries[name]
        d = {'ret': e['ret'], 'params': [[n, ty] for ty, n in e['params']]}
        if e['ret'] == 'string': d['result'] = e.get('result', 'string')
        if e.get('callbacks'):
            d['callbacks'] = {p: {'helper': h['helper'], 'args': [[a, k] for a, k in h['args']], 'returns': h['returns']}
                              for p, h in e['callbacks'].items()}
        table['entries'][name] = d
    js = json.dumps(table, indent=0, sort_keys=True)
    cs = ['// Stands in for the TELREVIK plug-in\'s native side on the iOS device: what the bindings\' UP_* entry',
          '// points take, give back and call back with (generated by gen_glue.py from the C# sources; do not edit).',
          'namespace TELREVIK.Stubs.iOS {', '\tinternal static partial class DeviceTable {',
          '\t\tinternal const string Json = @"' + js.replace('"', '""') + '";', '\t}', '}']
    open(out_cs, 'w').write('\n'.join(cs) + '\n')
    print('gen_glue: %d entry points, %d with callbacks, %d signature conflicts' % (
        len(entries), sum(1 for e in entries.values() if e.get('callbacks')), len(problems)))


if __name__ == '__main__':
    main()
