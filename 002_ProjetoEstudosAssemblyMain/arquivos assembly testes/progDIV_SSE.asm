\\ divisao, par a par, de dois packs de doubles
a: .double 9.0,7.5
b: .double 2.0,2.5
msg: "DIVPD de (9 7.5) por (2 2.5):"
MOVUPD xmm0,[a]
MOVUPD xmm1,[b]
DIVPD xmm0,xmm1
LEA BX, msg
CALL_SYS writeText (BX)
CALL_SYS writeDoublePack (xmm0)
CALL_SYS breakline
