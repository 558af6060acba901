\\ multiplicacao, par a par, de dois packs de doubles
a: .double 1.5,3.0
b: .double 4.0,2.5
msg: "MULPD de (1.5 3) e (4 2.5):"
MOVUPD xmm0,[a]
MOVUPD xmm1,[b]
MULPD xmm0,xmm1
LEA BX, msg
CALL_SYS writeText (BX)
CALL_SYS writeDoublePack (xmm0)
CALL_SYS breakline
