\\ maximo, par a par, de dois packs de doubles
a: .double 1.5,8.25
b: .double 3.0,4.0
msg: "MAXPD de (1.5 8.25) e (3 4):"
MOVUPD xmm0,[a]
MOVUPD xmm1,[b]
MAXPD xmm0,xmm1
LEA BX, msg
CALL_SYS writeText (BX)
CALL_SYS writeDoublePack (xmm0)
CALL_SYS breakline
