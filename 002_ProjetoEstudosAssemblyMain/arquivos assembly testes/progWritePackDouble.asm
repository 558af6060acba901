\\ carrega um pack de dois doubles em xmm0 e o escreve
pack: .double 3.14,2.71
msg: "pack de doubles em xmm0:"
MOVUPD xmm0,[pack]
LEA BX, msg
CALL_SYS writeText (BX)
CALL_SYS writeDoublePack (xmm0)
CALL_SYS breakline
