# Stand-in for SQL Server: TDS on 127.0.0.1:1433 over in-memory SQLite.
import socket, sqlite3, struct, sys, threading
db = sqlite3.connect(':memory:', check_same_thread=False)
for f in sys.argv[1:]:
    db.executescript(open(f).read())
P = struct.pack

def u(s):
    return s.encode('utf-16le')

def result(sql):
    c = db.execute(sql)
    rows = c.fetchall()
    ints = [any(type(r[i]) == int for r in rows) for i in range(len(c.description))]
    m = b'\x81' + P('<H', len(ints))
    for k, d in zip(ints, c.description):
        m += bytes(4) + b'\1\0' + (b'&\4' if k else b'\xe7@\x1f\t\4\xd0\x004') + bytes([len(d[0])]) + u(d[0])
    for r in rows:
        m += b'\xd1'
        for k, v in zip(ints, r):
            if v is None:
                m += b'\0' if k else b'\xff\xff'
            elif k:
                m += P('<Bi', 4, v)
            else:
                b = u(str(v))
                m += P('<H', len(b)) + b
    return m + P('<BHHQ', 253, 16, 0, len(rows))

def serve(s):
    while True:
        h = s.recv(8, socket.MSG_WAITALL)
        d = s.recv(int.from_bytes(h[2:4], 'big') - 8, socket.MSG_WAITALL)
        if h[0] == 18:
            a = b'\0\0\13\0\6\1\0\21\0\1\377' + bytes(6) + b'\2'
        elif h[0] == 16:
            a = b'\xad\14\0\1t\0\0\4\1S\0' + bytes(4) + b'\xfd' + bytes(12)
        else:
            a = result(d[int.from_bytes(d[:4], 'little'):].decode('utf-16le'))
        s.sendall(P('>BBHI', 4, 1, len(a) + 8, 256) + a)

l = socket.create_server(('127.0.0.1', 1433))
while True:
    threading.Thread(target=serve, args=(l.accept()[0],)).start()
