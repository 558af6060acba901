\\ soma e multiplica doubles escalares (ADDSD, MULSD) e escreve o resultado
a: .double 2.5
b: .double 4.0
resultado: .double 0.0
msg: "(2.5 + 4) * 4 ="
MOVSD xmm0,[a]
ADDSD xmm0,[b]
MULSD xmm0,[b]
MOVSD [resultado],xmm0
LEA BX, msg
CALL_SYS writeText (BX)
LEA BX, resultado
CALL_SYS writeDouble (BX)
CALL_SYS breakline
